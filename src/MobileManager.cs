using RacingGameKit;
using System;
using UnityEngine;
using ChartboostSDK;

/// <summary>
/// Persistent singleton for Android-only behaviour: back-button exit prompt, native message and
/// dialog windows, the rate prompt and the loading indicator.
/// </summary>
public class MobileManager : CustomUnitySingletonPersistent<MobileManager>
{
	/// <summary>
	/// rateThisApp returns while the post-incremented counter is at most this value. From 0, calls
	/// 1 to 16 return and the 17th shows the prompt.
	/// </summary>
	private const int NumberTransitionsForRate = 15;
	internal int transitionsForRate;
	internal bool initialized = false;

	private void Start()
	{
		// rateThisApp does nothing until this has run.
		initialized = true;
		ImmersiveMode.instance.EnableImmersiveMode();
	}

	private void Update()
	{
		// Escape is the Android back button. The exit prompt only opens when Chartboost's
		// onBackPressed returns false, so a back press it handles does not also ask to quit.
		if(Input.GetKeyDown(KeyCode.Escape) && !CBExternal.onBackPressed())
		{
			// Assumes screenObjects[2] holds the GameHud. A running race is paused before the exit
			// dialog opens.
			if (CustomUnitySingleton<UserInterface>.Instance.screenObjects[2].GetComponent<GameHud>().currentState == GameHud.GameState.Game) 
			{
				CustomUnitySingleton<UserInterface>.Instance.goToPanel(CustomUnitySingleton<PausePanel>.Instance.gameObject);
			}

			// Only Yes quits. No or any other close leaves the app open, paused if it was racing.
			nativeDialog("Close App", "Are you sure you want to exit this app?", null, null, () => { Application.Quit(); });
		}
	}

	/// <summary>
	/// Shows the native message.
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="message">Message.</param>
	/// <param name="onClose">On close.</param>
	/// <param name="ok">Ok.</param>
	public void nativeMessage(string title, string message, Action onClose = null, string ok = "Ok")
	{
		// creating action to show Android Message
		AndroidMessage msg = AndroidMessage.Create(title, message,ok);

		// subscribing for callback event, you should do it every time, before showing widnow
		msg.OnComplete = delegate {
			// cleaning call back, just to make sure we don't subscribe twice
			msg.OnComplete = null;
			Debug.Log("Android Message was just closed");
			if(onClose != null)
			{
				onClose();
			}
		};
	}

	/// <summary>
	/// Shows the native dialog.
	/// </summary>
	/// <param name="title">Title -</param>
	/// <param name="message">Message - Content.</param>
	/// <param name="onClose">On close.</param>
	/// <param name="onClickNo">On click no.</param>
	/// <param name="onClickYes">On click yes.</param>
	/// <param name="textNo">Text no.</param>
	/// <param name="textYes">Text yes.</param>
	public void nativeDialog(string title, string  message, Action onClose = null, Action onClickNo = null, Action onClickYes = null, string textNo = "No", string textYes = "Yes")
	{
		// creating action to show Android Dialog
		AndroidDialog dialog = AndroidDialog.Create(title, message, textYes, textNo);

		//Here we subscribing to the DialogComplete action to wait untill dialog will be completed
		//We need to subscribe to this action every time as we destroy this object after closing dialog window
		dialog.OnComplete = delegate(AndroidDialogResult result) {
			// cleaning call back, just to make sure we don't subscribe twice
			dialog.OnComplete = null;

			Debug.Log("Android Dialog was just closed " + result.ToString());

			// onClose runs first for every result, before the Yes or No handler.
			if(onClose != null)
			{
				onClose();
			}

			// Results other than YES and NO only trigger onClose.
			switch(result) 
			{
			case AndroidDialogResult.YES:
				if(onClickYes != null)
				{
					onClickYes();
				}
				break;
			case AndroidDialogResult.NO:
				if(onClickNo != null)
				{
					onClickNo();
				}
				break;
			}
		};
	}

	/// <summary>
	/// Shows the rate pop up.
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="message">Message.</param>
	/// <param name="url">Link to.</param>
	/// <param name="onComplete">On complete.</param>
	/// <param name="onRated">On rated.</param>
	/// <param name="onRemind">On remind.</param>
	/// <param name="onDeclined">On declined.</param>
	private void showRatePopUp(string title, string message, string url, Action onComplete = null, Action onRated = null, Action onRemind = null, Action onDeclined = null)
	{
		Debug.Log("Show rate Pop Up!");

		// creating action to show Android RateUs Window
		AndroidRateUsPopUp rate = AndroidRateUsPopUp.Create(title, message, url);

		//Here we subscribing to the DialogComplete action to wait untill dialog will be completed
		//We need to subscribe to this action every time as we destroy this object after closing dialog window
		rate.OnComplete = delegate(AndroidDialogResult result) {
			Debug.Log("Complete rate Pop Up!");
			// cleaning call back, just to make sure we don't subscribe twice
			rate.OnComplete = null;
			// onComplete runs first for every result, before the button-specific handler.
			if(onComplete != null)
			{
				onComplete();
			}

			switch(result) 
			{
			case AndroidDialogResult.RATED:
				Debug.Log("Rate button pressed");
				if(onRated != null)
				{
					onRated();
				}
				break;
			case AndroidDialogResult.REMIND:
				Debug.Log("Remind button pressed");
				if(onRemind != null)
				{
					onRemind();
				}
				break;
			case AndroidDialogResult.DECLINED:
				Debug.Log("Decline button pressed");
				if(onDeclined != null)
				{
					onDeclined();
				}
				break;
			}
		};
	}

	/// <summary>
	/// Rates the this app. 
	/// It uses values from the GameManager instance for Bundle ID.
	/// </summary>
	public void rateThisApp()
	{
		// Once hasRatedApp is set, by Rated or Declined, the prompt is never shown again. Remind
		// leaves it false, so the count starts over.
		if(initialized && !DataManager.Instance.persistentObject.hasRatedApp)
		{
			if(transitionsForRate++ <= MobileManager.NumberTransitionsForRate)
			{
				return;
			}
			// Reset so the next prompt needs another full run of calls.
			transitionsForRate = 0;

			string title = "Like this game?";
			string message = "Please rate to support future updates!";
			string url = "market://details?id=" + GameManager.Instance.bundleId;

			showRatePopUp(title, message, url, null, () => {
				AnalyticsManager.Instance.SendEventHit("RateThisApp", "RateThisApp", "Rated", 1);
				DataManager.Instance.persistentObject.hasRatedApp = true;
			}, () => {
				AnalyticsManager.Instance.SendEventHit("RateThisApp", "RateThisApp", "Remind", 1);
			}, () => {
				AnalyticsManager.Instance.SendEventHit("RateThisApp", "RateThisApp", "Declined", 1);
				// Declining also counts as rated so the player is not asked again.
				DataManager.Instance.persistentObject.hasRatedApp = true;
			});
		}
	}

	public void showPreloader(string title = "Loading", string message = "Wait 2 seconds please")
	{
		AndroidNativeUtility.ShowPreloader(title,message);
	}

	public void hidePreloader()
	{
		AndroidNativeUtility.HidePreloader();
	}
}
