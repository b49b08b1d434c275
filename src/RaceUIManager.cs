/*
 * Drives the race HUD. OnEnable resets the label colours and start lights for the current level's
 * race type. Update copies position, lap, timers and speed from Race_Manager every frame.
 * StartLightUpdate lights the countdown lamps from CurrentCount. In time attack, the total timer
 * shows the time left until the next medal target instead of the elapsed time, with its colour
 * changing for each tier, and the complete panel opens once the bronze target is passed.
 */
using System;
using UnityEngine;
using RacingGameKit;
using RacingGameKit.RGKCar.CarControllers;

public class RaceUIManager : CustomUnitySingleton<RaceUIManager>
{
	public GameObject[] startLights;
	public GameObject startLightBases;

	public UILabel currentPositionLabel;
	public UILabel maxPositionLabel;
	public UILabel currentLapLabel;
	public UILabel maxLapLabel;
	public UILabel totalTimeMinutes;
	public UILabel totalTimeSeconds;
	public UILabel totalTimeFractions;
	public UILabel[] totalTimeDots;
	public UILabel lapTimeMinutes;
	public UILabel lapTimeSeconds;
	public UILabel lapTimeFractions;
	public UILabel[] lapTimeDots;
	public UILabel speedLabel;

	public GameObject wrongWayIcon;
    public GameObject CompletePanel;
	
	internal bool ShowCountdownWindow = false;
	internal int CurrentCount;
	internal MonoBehaviour GameUIComponent;
	internal bool RaceFinished = false;
	/// <summary>
	/// Medal tier: 3 gold, 2 silver, 1 bronze, 0 past bronze; OnEnable sets it to 4 so the first
	/// FormatTimeAttack call always applies a tier.
	/// </summary>
	internal int timeAttackResult;

	private void OnEnable()
	{
		timeAttackResult = 4;
		ChangeTimerColor(Color.white);
		if (LevelContainer.Instance.LevelArray[DataManager.Instance.currentLevelNormal].raceType == LevelContainer.LevelSetup.RaceType.TimeAttack)
		{
			// Until Update runs, a time-attack timer shows the gold target time in green.
			FormatTotalTime(LevelContainer.Instance.LevelArray[DataManager.Instance.currentLevelNormal].timeTargetGold);
			ChangeTimerColor(Color.green);
			lapTimeMinutes.color = Color.white;
			lapTimeSeconds.color = Color.white;
			lapTimeFractions.color = Color.white;
			for (int i = 0; i<lapTimeDots.Length; i++)
			{
				lapTimeDots[i].color = Color.white;
			}
		}
		else
		{
			ChangeTimerColor(Color.white);
			lapTimeMinutes.color = Color.white;
			lapTimeSeconds.color = Color.white;
			lapTimeFractions.color = Color.white;
			for (int i = 0; i<lapTimeDots.Length; i++)
			{
				lapTimeDots[i].color = Color.white;
			}
		}

		startLightBases.SetActive(true);
		// The lamps start off, and StartLightUpdate turns them on as the count runs.
		for (int i = 0;i<startLights.Length;i++)
		{
			startLights[i].SetActive(false);
		}
		// Update does not write the position labels when Race_Manager reports TimeAttack, so these
		// zeros stay on screen.
		if (LevelContainer.Instance.LevelArray[DataManager.Instance.currentLevelNormal].raceType == LevelContainer.LevelSetup.RaceType.TimeAttack)
		{
			currentPositionLabel.color = Color.white;
			maxPositionLabel.color = Color.white;
			currentPositionLabel.text = "0";
			maxPositionLabel.text = "0";
		}
		else
		{
			currentPositionLabel.color = Color.white;
			maxPositionLabel.color = Color.white;
		}
	}

	void Update()
	{
		if(Race_Manager.Instance.RaceType != RaceTypeEnum.TimeAttack) 
		{
			currentPositionLabel.text = Race_Manager.Instance.playerStanding.ToString();
			// In knockout, the maximum shows how many racers are left, and the player's position
			// turns red when it equals that number, which means last place.
			if (Race_Manager.Instance.RaceType == RaceTypeEnum.LapKnockout)
			{
				maxPositionLabel.text = Race_Manager.Instance.totalRacers.ToString();
				if (Race_Manager.Instance.totalRacers == Race_Manager.Instance.playerStanding)
				{
					currentPositionLabel.color = Color.red;
				}
				else
				{
					currentPositionLabel.color = Color.white;
				}
			}
			else
			{
				maxPositionLabel.text = Race_Manager.Instance.RacePlayers.ToString();
			}
		}

		currentLapLabel.text = Race_Manager.Instance.playerCurrentLap.ToString();

		if(Race_Manager.Instance.RaceType == RaceTypeEnum.TimeAttack)
		{
			FormatTimeAttack(Race_Manager.Instance.TimeTotal);
		} else {
			FormatTotalTime( Race_Manager.Instance.TimeTotal);
		}

		FormatLapTime(Race_Manager.Instance.TimeCurrent);

		// The speed is cut to an int and padded to three digits, so 87.6 km/h shows as "087".
		speedLabel.text = ((int)Race_Manager.Instance.PlayerCarObject.GetComponent<RGKCar_C2_MobileRace>().CarEngine.SpeedAsKM).ToString("000");
	}

	public void StartLightUpdate()
	{
		maxLapLabel.text = Race_Manager.Instance.RaceLaps.ToString();
		// A CurrentCount of 1 to 4 lights lamp CurrentCount - 1 and leaves earlier lamps on; 0 or
		// below hides the bases and all lamps; above 4 does nothing.
		if (CurrentCount <= 4)
		{
			if (CurrentCount > 0)
			{
				startLights[CurrentCount - 1].SetActive(true);
			}
			else
			{
				startLightBases.SetActive(false);
				for (int i = 0; i < startLights.Length; i++)
				{
					startLights[i].SetActive (false);
				}
			}
		}
	}

	public void FormatTotalTime(float TimeValue)
	{
		if(TimeValue < 0) TimeValue = 0;

		TimeSpan timeValue = TimeSpan.FromSeconds(TimeValue);

		// Hours are dropped from the display; for example, 75.456 s gives 1 min, 15 s and
		// (int)(7545.6 % 100) = 45 hundredths, shown as "01" "15" "45".
		int minutes = timeValue.Minutes;
		int seconds = timeValue.Seconds;
		int fractions = (int)((TimeValue * 100) % 100);
		if(fractions >= 99) fractions = 0;

		totalTimeMinutes.text = minutes.ToString("00");
		totalTimeSeconds.text = seconds.ToString("00");
		totalTimeFractions.text = fractions.ToString("00");
	}

	public void FormatLapTime(float TimeValue)
	{
		if(TimeValue < 0) TimeValue = 0;

		// Same breakdown as FormatTotalTime, but written to the lap-time labels.
		TimeSpan timeValue = TimeSpan.FromSeconds(TimeValue);

		int minutes = timeValue.Minutes;
		int seconds = timeValue.Seconds;
		int fractions = (int)((TimeValue * 100) % 100);
		if(fractions >= 99) fractions = 0;

		lapTimeMinutes.text = minutes.ToString("00");
		lapTimeSeconds.text = seconds.ToString("00");
		lapTimeFractions.text = fractions.ToString("00");
	}

	public void FormatTimeAttack(float timeValue)
	{
		float finalTimeAttack = 0;

		float goldTime = LevelContainer.Instance.LevelArray[DataManager.Instance.currentLevelNormal].timeTargetGold;
		float silverTime = LevelContainer.Instance.LevelArray[DataManager.Instance.currentLevelNormal].timeTargetSilver;
		float bronzeTime = LevelContainer.Instance.LevelArray[DataManager.Instance.currentLevelNormal].timeTargetBronze;

		// The tiers only line up when gold < silver < bronze; with targets of 60/75/90 and 70 s
		// elapsed, the silver branch runs and shows 5 s left, as "00" "05" "00".
		if(timeValue < goldTime)
		{
			if (timeAttackResult != 3)
			{
				timeAttackResult = 3;
				// The colour is only changed when the tier changes, not on every frame.
				ChangeTimerColor(new Color(0.91f, 1f, 0.84f));
			}
			finalTimeAttack = goldTime - timeValue;
		}
		if(timeValue > goldTime && timeValue < silverTime )
		{
			if (timeAttackResult != 2)
			{
				timeAttackResult = 2;
				ChangeTimerColor(new Color(0.66f, 1f, 0.58f));
			}
			finalTimeAttack = silverTime - timeValue;
		}
		if(timeValue > silverTime && timeValue < bronzeTime)  
		{
			if (timeAttackResult != 1)
			{
				timeAttackResult = 1;
				ChangeTimerColor(new Color(0.41f, 0.69f, 0.35f));
			}
			finalTimeAttack = bronzeTime - timeValue;
		}
		if(timeValue > bronzeTime) 
		{
			if (timeAttackResult != 0)
			{
				timeAttackResult = 0;
				// Because of the tier guard, the complete panel is opened only once, on the first
				// frame past bronze.
				ShowCompletePanel();
			}
			finalTimeAttack = 0;
		}

		// Keeps the display from going negative if the remaining time drops below zero.
		if (finalTimeAttack < 0) 
		{
			finalTimeAttack = 0;
		}

		TimeSpan finalTimeAttackSpan = TimeSpan.FromSeconds(finalTimeAttack);

		int minutes = finalTimeAttackSpan.Minutes;
		int seconds = finalTimeAttackSpan.Seconds;
		int fractions = (int)((finalTimeAttack * 100) % 100);
		if(fractions >= 99) fractions = 0;

		totalTimeMinutes.text = minutes.ToString("00");
		totalTimeSeconds.text = seconds.ToString("00");
		totalTimeFractions.text = fractions.ToString("00");
	}

	public void ShowWrongWay(bool value)
	{
		wrongWayIcon.SetActive(value);
	}

	public void ShowCompletePanel()
	{
		CustomUnitySingleton<UserInterface>.Instance.goToPanel(CompletePanel);
	}

	/// <summary>
	/// Only the total-time labels and their separator dots are recoloured; the lap-time labels are
	/// left alone.
	/// </summary>
	private void ChangeTimerColor(Color color)
	{
		totalTimeMinutes.color = color;
		totalTimeSeconds.color = color;
		totalTimeFractions.color = color;
		for (int i = 0; i<totalTimeDots.Length; i++)
		{
			totalTimeDots[i].color = color;
		}
	}
}
