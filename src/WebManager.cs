using UnityEngine;

/// <summary>
/// Tells the web page around the web build what the player did.
/// </summary>
public class WebManager : CustomUnitySingletonPersistent<WebManager>
{
	public void moreGamesClick(string zone)
	{
		Application.ExternalCall("moreGamesClick", zone);
	}
}
