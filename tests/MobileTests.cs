/*
 * Exercises MobileManager and the native dialogs: the rate prompt's call count, the back key's
 * pause and quit dialog, the message and dialog callbacks, and the more-games button on each
 * billing platform and in the web build. Dialogs are answered through AndroidPopUp.answer, and
 * results are read from the captured log.
 */
using System;
using UnityEngine;
using Xunit;

public class MobileTests : SceneTest
{
	private static MobileManager mobile => MobileManager.Instance;

	/// <summary>
	/// A null result leaves the dialog unanswered. Any other name must be an AndroidDialogResult
	/// member, or Enum.Parse throws.
	/// </summary>
	private void rate(int calls, string result)
	{
		for (int i = 0; i < calls; i++)
		{
			mobile.rateThisApp();
		}
		if (result != null)
		{
			AndroidPopUp.answer(Enum.Parse<AndroidDialogResult>(result));
		}
	}

	/// <summary>
	/// Calls 1 to 16 show nothing and the 17th shows the prompt. Remind restarts the count, while
	/// Declined sets hasRatedApp and ends the prompts.
	/// </summary>
	[Fact]
	public void ratePromptComesOnThe17thCallUntilRatedOrDeclined()
	{
		rate(16, null);
		Assert.Equal(0, count("Show rate Pop Up!"));
		rate(1, "REMIND");
		Assert.Contains("[Rate] [Remind] [Decline]", log.ToString());
		Assert.Contains("market://details?id=com.example.racing", log.ToString());
		Assert.Contains("Analytics RateThisApp / RateThisApp / Remind / 1", log.ToString());
		Assert.False(profile.hasRatedApp);
		rate(17, "DECLINED");
		Assert.Equal(2, count("Show rate Pop Up!"));
		Assert.True(profile.hasRatedApp);
		rate(40, null);
		Assert.Equal(2, count("Show rate Pop Up!"));
	}

	/// <summary>
	/// In the menu, Escape asks whether to quit, and No keeps the menu running. In a race it pauses
	/// with timeScale 0, and Yes then quits.
	/// </summary>
	[Fact]
	public void backKeyPausesOnlyARunningRaceAndQuitsOnlyOnYes()
	{
		Input.press(KeyCode.Escape);
		Scene.wait(Scene.Step);
		AndroidPopUp.answer(AndroidDialogResult.NO);
		Assert.True(PlayerLoop.running && shown("UI/Menu"));
		startRace(0);
		Input.press(KeyCode.Escape);
		Scene.wait(Scene.Step);
		Assert.True(shown("UI/Pause") && !shown("UI/GameHud"));
		Assert.Equal(0f, Time.timeScale);
		AndroidPopUp.answer(AndroidDialogResult.YES);
		Assert.Contains("Application.Quit", log.ToString());
		Assert.False(PlayerLoop.running);
	}

	/// <summary>
	/// The message's close handler runs on Yes. The dialog runs its close handler and then its No
	/// handler on No, giving "closed closed no ".
	/// </summary>
	[Fact]
	public void nativeWindowsCallBackWhenAnswered()
	{
		string calls = "";
		mobile.nativeMessage("Hello", "World", () => calls += "closed ");
		AndroidPopUp.answer(AndroidDialogResult.YES);
		mobile.nativeDialog("Sure?", "Really?", () => calls += "closed ", () => calls += "no ", () => calls += "yes ");
		AndroidPopUp.answer(AndroidDialogResult.NO);
		mobile.showPreloader();
		mobile.hidePreloader();
		Assert.Equal("closed closed no ", calls);
		Assert.Contains("Preloader shown \"Loading\"", log.ToString());
	}

	/// <summary>
	/// BillingPlatform is static, so the last line restores GooglePlay for later tests.
	/// </summary>
	[Theory]
	[InlineData(Unibill.Impl.BillingPlatform.GooglePlay, "https://play.google.com/")]
	[InlineData(Unibill.Impl.BillingPlatform.AmazonAppStore, "http://www.amazon.com/")]
	[InlineData(Unibill.Impl.BillingPlatform.WindowsPhone8, "https://itunes.apple.com/")]
	public void moreGamesOpensTheStorePageOfTheBillingPlatform(Unibill.Impl.BillingPlatform platform, string url)
	{
		Unibiller.BillingPlatform = platform;
		GameObject.Find("UI/Menu/MoreGames").SendMessage("OnClick");
		Assert.Contains("Application.OpenURL " + url, log.ToString());
		Assert.Contains("Analytics ClickMoreGamesButton / ClickMoreGamesButton_" + platform + "_button_titleScreen / button_titleScreen 0 / 1", log.ToString());
		Unibiller.BillingPlatform = Unibill.Impl.BillingPlatform.GooglePlay;
	}

	/// <summary>
	/// The click made after disabling the button must add nothing, so the web event is counted
	/// once.
	/// </summary>
	[Fact]
	public void moreGamesInTheWebBuildTellsThePage()
	{
		GameManager.Instance.gameType = GameManager.GameType.Web;
		GameObject.Find("UI/Menu/MoreGames").SendMessage("OnClick");
		get<MoreGamesButton>("UI/Menu/MoreGames").enabled = false;
		GameObject.Find("UI/Menu/MoreGames").SendMessage("OnClick");
		Assert.Contains("Application.ExternalCall moreGamesClick(\"button_titleScreen\")", log.ToString());
		Assert.Equal(1, count("ClickMoreGamesButton_Web"));
		Assert.DoesNotContain("OpenURL", log.ToString());
	}
}
