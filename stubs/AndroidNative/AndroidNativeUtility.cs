// Stand-in for the Android native plugin's loading indicator: it prints what it shows.
using UnityEngine;

public static class AndroidNativeUtility
{
	public static void ShowPreloader(string title, string message)
	{
		Debug.Log("Preloader shown \"" + title + "\" " + message);
	}

	public static void HidePreloader()
	{
		Debug.Log("Preloader hidden");
	}
}
