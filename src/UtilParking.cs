/*
 * Passes a link straight to Application.OpenURL.
 */
using UnityEngine;

public static class UtilParking
{
	public static void OpenURL(string url)
	{
		Application.OpenURL(url);
	}
}
