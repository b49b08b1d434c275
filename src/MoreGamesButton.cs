/*
 * Handles clicks on a more-games button: it records an analytics event tagged with the platform
 * and the screen the button is on. In web builds it then passes the click to WebManager; otherwise
 * it opens a store URL chosen by the billing platform.
 */
using UnityEngine;

public class MoreGamesButton : MonoBehaviour {

	public enum mZones
	{
		preloader, titleScreen, mapSelect, garage, tutorial, game, endScreen, failScreen, completeScreen
	}
	public mZones zone;
	public int index;
	internal string GooglePlayUrl = "https://play.google.com/store/apps/developer?id=Calnenia";
	internal string AmazonUrl = "http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Calnenia&node=2350149011";
	internal string iTunesUrl = "https://itunes.apple.com/us/artist/calnenia/id849691959";

	/// <summary>
	/// Must stay in the same order and count as mZones, because zone is cast to an index into this
	/// array.
	/// </summary>
	private string[] zones = new string[]{"button_preloader","button_titleScreen","button_mapSelect","button_garage","button_tutorial","button_game","button_endScreen","button_failScreen","button_completeScreen"};
		// Use this for initialization
		void Start () {
	
	}

	void  OnClick  () {
		// A disabled component ignores clicks.
		if (!this.enabled) return;
		
		// E.g. zone garage with index 2 in a web build sends action
		// ClickMoreGamesButton_Web_button_garage with label "button_garage 2".
		string platform = string.Empty;
		
		if(CustomUnitySingletonPersistent<GameManager>.Instance.gameType == GameManager.GameType.Web)
		{
			platform = "Web";
		}else
		{
			// Non-web builds label the event with the billing platform's enum name.
			platform = Unibiller.BillingPlatform.ToString();
		}
		//send analytics
		CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("ClickMoreGamesButton", "ClickMoreGamesButton_"+platform+"_"+ zones[(int)zone], zones[(int)zone] + " " + index, 1);	
		
		if(CustomUnitySingletonPersistent<GameManager>.Instance.gameType == GameManager.GameType.Web)
		{
			CustomUnitySingletonPersistent<WebManager>.Instance.moreGamesClick(zones[(int)zone]);	
		}else
		{
			switch(Unibiller.BillingPlatform)
			{
				case Unibill.Impl.BillingPlatform.GooglePlay:	UtilParking.OpenURL(GooglePlayUrl);break;
				case Unibill.Impl.BillingPlatform.AmazonAppStore:	UtilParking.OpenURL(AmazonUrl);break;
				case Unibill.Impl.BillingPlatform.iOS:	UtilParking.OpenURL(iTunesUrl);break;
				// Any platform other than the three listed opens the same URL as iOS.
				default:UtilParking.OpenURL(iTunesUrl);break;
			}
		}
	}
}
