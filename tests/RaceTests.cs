/*
 * Checks the race set-up and HUD: the clamped level data, the track and direction each level
 * activates, the labels of a running race, time formatting, time-attack medals, knockout colouring
 * and free drive. totalTime joins the minutes, seconds and fractions labels with colons.
 */
using RacingGameKit;
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
	private static RaceUIManager hud => RaceUIManager.Instance;

	private static string label(string name) => get<UILabel>("UI/GameHud/" + name).text;

	private static string totalTime => label("TotalMinutes") + ":" + label("TotalSeconds") + ":" + label("TotalFractions");

	/// <summary>
	/// Time-attack level 2 expects no opponents and medal targets of 20, 25 and 30 s.
	/// </summary>
	[Fact]
	public void awakeClampsEachRaceType()
	{
		LevelContainer.LevelSetup[] levels = LevelContainer.Instance.LevelArray;
		Assert.Equal((1, 5, 4), (levels[0].numberOfOpponents, levels[6].numberOfOpponents, levels[5].trackIndex));
		Assert.Equal((0, 20, 25, 30), (levels[2].numberOfOpponents, levels[2].timeTargetGold, levels[2].timeTargetSilver, levels[2].timeTargetBronze));
	}

	/// <summary>
	/// Row -1 is free drive on level 0, a circuit with no players on track 5. Each level leaves
	/// exactly one track object and one direction object active.
	/// </summary>
	[Theory]
	[InlineData(0, RaceTypeEnum.Circuit, false, 2, "Race/Track1/Forward")]
	[InlineData(1, RaceTypeEnum.LapKnockout, true, 2, "Race/Track2/Forward")]
	[InlineData(2, RaceTypeEnum.TimeAttack, false, 1, "Race/Track3/Backward")]
	[InlineData(-1, RaceTypeEnum.Circuit, false, 0, "Race/Track5/Forward")]
	public void activateTrackSetsUpTheRace(int level, RaceTypeEnum type, bool kick, int players, string direction)
	{
		DataManager.Instance.isFreeDrive = level < 0;
		startRace(level < 0 ? 0 : level);
		Race_Manager race = Race_Manager.Instance;
		Assert.Equal((type, kick, players), (race.RaceType, race.KickLastRacerAfter2ndLast, race.RacePlayers));
		Assert.True(shown(direction));
		Assert.Single(PlayerLoop.active(), go => go.name.StartsWith("Track"));
		Assert.Single(PlayerLoop.active(), go => go.name == "Forward" || go.name == "Backward");
	}

	/// <summary>
	/// After 1.5 s the HUD shows position 1 of 2, lap 1 of 3, a total time in its second second,
	/// and the speed padded to 029.
	/// </summary>
	[Fact]
	public void hudShowsTheRunningRace()
	{
		startRace(0);
		hud.CurrentCount = 1;
		hud.StartLightUpdate();
		Assert.True(shown("UI/GameHud/Light1") && !shown("UI/GameHud/Light2"));
		hud.CurrentCount = 0;
		hud.StartLightUpdate();
		Assert.False(shown("UI/GameHud/LightBases") || shown("UI/GameHud/Light1"));
		Scene.wait(1.5f);
		hud.ShowWrongWay(true);
		Assert.Equal(("1", "2", "1", "3"), (label("Position"), label("MaxPosition"), label("Lap"), label("MaxLap")));
		Assert.StartsWith("00:01:", totalTime);
		Assert.Equal("029", label("Speed"));
		Assert.True(shown("UI/GameHud/WrongWay"));
	}

	/// <summary>
	/// 3725.5 s is 1 h 2 min 5.5 s, shown as 02:05:50 without the hour. 1.995 s keeps 01 seconds,
	/// with its 99 hundredths shown as 00.
	/// </summary>
	[Fact]
	public void formatTotalTimeDropsHoursAndShows99HundredthsAsZero()
	{
		hud.FormatTotalTime(3725.5f);
		Assert.Equal("02:05:50", totalTime);
		hud.FormatTotalTime(1.995f);
		Assert.Equal("00:01:00", totalTime);
		hud.FormatTotalTime(-3f);
		Assert.Equal("00:00:00", totalTime);
	}

	/// <summary>
	/// The clock counts down to the next medal. 20 minus 12.5 gives 07:50 with result 3, and 30
	/// minus 27 gives 03:00 with result 1. Past 31 s Complete shows, and only once.
	/// </summary>
	[Fact]
	public void timeAttackCountsDownToEachMedalAndCompletesOnce()
	{
		startRace(2);
		Assert.Equal(("00:20:00", Color.green), (totalTime, get<UILabel>("UI/GameHud/TotalMinutes").color));
		hud.FormatTimeAttack(12.5f);
		Assert.Equal(("00:07:50", 3), (totalTime, hud.timeAttackResult));
		hud.FormatTimeAttack(27f);
		Assert.Equal(("00:03:00", 1), (totalTime, hud.timeAttackResult));
		hud.FormatTimeAttack(31f);
		Assert.True(shown("UI/Complete"));
		UserInterface.Instance.goToPanel(GameObject.Find("UI/Menu"));
		hud.FormatTimeAttack(32f);
		Assert.False(shown("UI/Complete"));
	}

	/// <summary>
	/// Standing 4 of 4 shows in red, and 3 of 4 in white again.
	/// </summary>
	[Fact]
	public void knockoutShowsLastPlaceInRed()
	{
		startRace(1);
		Race_Manager.Instance.totalRacers = 4;
		Race_Manager.Instance.playerStanding = 4;
		Scene.wait(Scene.Step);
		Assert.Equal(("4", Color.red), (label("MaxPosition"), get<UILabel>("UI/GameHud/Position").color));
		Race_Manager.Instance.playerStanding = 3;
		Scene.wait(Scene.Step);
		Assert.Equal(Color.white, get<UILabel>("UI/GameHud/Position").color);
	}

	/// <summary>
	/// Reopening the HUD panel with free drive off shows the position again.
	/// </summary>
	[Fact]
	public void freeDriveHidesThePosition()
	{
		DataManager.Instance.isFreeDrive = true;
		startRace(0);
		Assert.False(shown("UI/GameHud/Position") || shown("UI/GameHud/MaxPosition"));
		DataManager.Instance.isFreeDrive = false;
		UserInterface.Instance.goToPanel(GameObject.Find("UI/Menu"));
		UserInterface.Instance.goToPanel(GameObject.Find("UI/GameHud"));
		Assert.True(shown("UI/GameHud/Position"));
	}
}
