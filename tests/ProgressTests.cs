/*
 * Checks DataManager's progress on the profile, starting from empty PlayerPrefs. It covers level
 * completion, the next and last level, star totals, purchases and reset, and whether the profile
 * survives a quit, a pause, or a changed key or device.
 */
using UnityEngine;
using Xunit;

public class ProgressTests : SceneTest
{
	private static DataManager data => DataManager.Instance;

	/// <summary>
	/// Completing level 0 with 2 stars and then 1 star keeps the best, 2.
	/// </summary>
	[Fact]
	public void levelCompleteUnlocksTheNextLevelAndKeepsTheBestStars()
	{
		data.levelComplete(2);
		data.levelComplete(1);
		Assert.Equal(2, profile.starsLevels[0]);
		Assert.True(data.isLevelActive(0, 1));
		Assert.Contains("Analytics LevelComplete / Pack0 / Level0 / 2", log.ToString());
	}

	/// <summary>
	/// From pack 0 level 3 the next level is pack 1 level 0, normal index 4, which fits four levels
	/// a pack. At pack 3 level 3 nothing moves.
	/// </summary>
	[Fact]
	public void setNextLevelMovesToTheNextPacksFirstLevelAndStopsAtTheEnd()
	{
		profile.currentLevel = 3;
		data.setNextLevel();
		Assert.Equal((1, 0, 4), (profile.currentPack, profile.currentLevel, data.currentLevelNormal));
		data.setNextLevel();
		Assert.Equal(1, profile.currentLevel);
		profile.currentPack = 3;
		profile.currentLevel = 3;
		data.setNextLevel();
		Assert.Equal((3, 3, true), (profile.currentPack, profile.currentLevel, data.isLastLevel));
	}

	/// <summary>
	/// Level 1's 3 stars count because it is unlocked, but level 2's 2 stars do not, giving 3.
	/// </summary>
	[Fact]
	public void totalStarsCountsUnlockedLevelsOnly()
	{
		profile.starsLevels[1] = 3;
		profile.starsLevels[2] = 2;
		profile.unlockLevels[1] = true;
		Assert.Equal(3m, data.totalStars);
	}

	/// <summary>
	/// Unlocking level 3 opens pack 1, yet setLastLevel moves only once level 5 is open, and then
	/// to pack 1 level 1, normal index 5.
	/// </summary>
	[Fact]
	public void setLastLevelStopsAtTheHighestOpenPack()
	{
		profile.unlockLevels[3] = true;
		Assert.True(data.isPackActive(1));
		Assert.False(data.isPackActive(2));
		data.setLastLevel();
		Assert.Equal((0, 0), (profile.currentPack, profile.currentLevel));
		profile.unlockLevels[5] = true;
		data.setLastLevel();
		Assert.Equal((1, 1, 5), (profile.currentPack, profile.currentLevel, data.getLevelNormal(1)));
	}

	/// <summary>
	/// Two purchases log the paid-user event once. Reset clears the cars and level 0's unlock but
	/// keeps analyticsUserType.
	/// </summary>
	[Fact]
	public void purchasesAndResetKeepWhatTheyShould()
	{
		data.buyNewCar(2);
		data.onPurchase();
		data.onPurchase();
		data.unlockAllLevels();
		Assert.True(profile.boughtCars[2] && profile.unlockLevels[DataManager.totalLevels - 1]);
		Assert.False(profile.unlockLevels[DataManager.totalLevels]);
		Assert.Contains("Analytics BuyNewCar / BuyNewCar_Type2 / BuyNewCar_Type2 / 1", log.ToString());
		Assert.Equal(1, count("Analytics UserType / UserPaid"));
		data.resetProgress();
		Assert.False(profile.boughtCars[2] || profile.unlockLevels[0]);
		Assert.True(profile.analyticsUserType);
	}

	/// <summary>
	/// Quit and rebuild keep the stars, unlocks and steerSensitivity, though that name is absent
	/// from the stored string. currentCar survives a pause event only when its argument is true.
	/// </summary>
	[Fact]
	public void profileIsReadBackAfterQuitOrPause()
	{
		data.levelComplete(3);
		profile.steerSensitivity = 0.9f;
		Application.Quit();
		Scene.Build();
		Assert.Equal((3, true, 0.9f), (profile.starsLevels[0], profile.unlockLevels[1], profile.steerSensitivity));
		Assert.DoesNotContain("steerSensitivity", PlayerPrefs.GetString(DataManager.PERSISTENT_DATA_TAG));
		profile.currentCar = 1;
		PlayerLoop.broadcast("OnApplicationPause", false);
		Scene.Build();
		Assert.Equal(0, profile.currentCar);
		profile.currentCar = 1;
		PlayerLoop.broadcast("OnApplicationPause", true);
		Scene.Build();
		Assert.Equal((1, SystemInfo.deviceUniqueIdentifier), (profile.currentCar, profile.deviceUniqueIdentifier));
	}

	/// <summary>
	/// Either change makes the rebuilt profile start new, with no stars on level 0.
	/// </summary>
	[Theory]
	[InlineData("another key", null)]
	[InlineData(null, "another device")]
	public void profileStartsNewForAnotherKeyOrDevice(string key, string device)
	{
		data.levelComplete(3);
		data.encryptionKey = key ?? data.encryptionKey;
		profile.deviceUniqueIdentifier = device ?? profile.deviceUniqueIdentifier;
		Application.Quit();
		Scene.Build();
		Assert.Equal(0, profile.starsLevels[0]);
	}
}
