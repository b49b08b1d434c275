/*
 * Holds the scene's track objects and per-level race settings, corrects those settings once when
 * the singleton wakes, and switches the scene to the track for the selected level. CustomAwake
 * clamps each LevelSetup in place so later lookups stay in range. ActivateTrack reads the mode and
 * level from the persistent DataManager, pushes lap, player and race-type settings into the
 * Race_Manager singleton, and enables one track with one direction object. It calls
 * DeActivateTrack first so that tracks enabled earlier are switched off.
 */
using UnityEngine;

public class LevelContainer: CustomUnitySingleton<LevelContainer>
{
	/// <summary>
	/// Each entry groups a track root with its forward and backward direction objects;
	/// LevelSetup.trackIndex points into this array.
	/// </summary>
	public Track [] trackArray;
	public LevelSetup [] LevelArray;

	/// <summary>
	/// Runs when the singleton wakes and rewrites LevelArray entries in place, so ActivateTrack
	/// sees the corrected values.
	/// </summary>
	protected override void CustomAwake
	()
	{
		for(int i = 0; i < LevelArray.Length; i++)
		{
			//make sure variables cannot result to weird behaviour in the game
			if(LevelArray[i].raceType == LevelSetup.RaceType.TimeAttack)
			{
				// Time attack has no opponents, so ActivateTrack later sets RacePlayers to 1.
				LevelArray[i].numberOfOpponents = 0;
				//limit times
				if(LevelArray[i].timeTargetGold < 20)
				{
					LevelArray[i].timeTargetGold = 20;
				}

				// Medal times are kept in the order gold, silver, bronze, with 5 second steps
				// where they are out of order; e.g. gold 10, silver 15, bronze 12 become 20, 25,
				// 30.
				if(LevelArray[i].timeTargetSilver < LevelArray[i].timeTargetGold)
				{
					LevelArray[i].timeTargetSilver = LevelArray[i].timeTargetGold + 5;		
				}

				if(LevelArray[i].timeTargetBronze < LevelArray[i].timeTargetSilver)
				{
					LevelArray[i].timeTargetBronze = LevelArray[i].timeTargetSilver + 5;
				}
			}
			else
			{
				//limit oponents NOT FOR TIME ATTACK TOURNEY MODE (no opponents involved)
				if(LevelArray[i].numberOfOpponents < 1)
				{
					// Other race types keep between 1 and 5 opponents, so 0 becomes 1 and 8
					// becomes 5.
					LevelArray[i].numberOfOpponents = 1;
				}

				if(LevelArray[i].numberOfOpponents > 5)
				{
					LevelArray[i].numberOfOpponents = 5;
				}
			}


			//limit track index to track array
			if(LevelArray[i].trackIndex < 0)
			{
				LevelArray[i].trackIndex = 0;
			}
			
			// The lower clamp runs first, so an index of 7 with four tracks ends as 3.
			if(LevelArray[i].trackIndex > trackArray.Length - 1)
			{
				LevelArray[i].trackIndex = trackArray.Length - 1;
			}
		}
	}



	//Activate track levels
	public void ActivateTrack()
	{
		// Clears every track so only the one chosen below remains active.
		DeActivateTrack();

		//free drive activation
		if(CustomUnitySingletonPersistent<DataManager>.Instance.isFreeDrive == true)
		{
			//settings for free drive mode
			//activate settings
			CustomUnitySingleton<RacingGameKit.Race_Manager>.Instance.RacePlayers 				= 0;	//0 = Solo race
			CustomUnitySingleton<RacingGameKit.Race_Manager>.Instance.RaceLaps 					= 1;
			CustomUnitySingleton<RacingGameKit.Race_Manager>.Instance.RaceType	 				= RacingGameKit.RaceTypeEnum.Circuit;
			CustomUnitySingleton<RacingGameKit.Race_Manager>.Instance.KickLastRacerAfter2ndLast = false;


			// Free drive ignores LevelArray and always enables the fifth track forwards, so
			// trackArray needs at least five entries.
			trackArray[4].TrackObject.SetActive(true);
			trackArray[4].ForwardDirectionObject.SetActive(true);


		//normal activation of tracks
		}else
		{
			//gather current information what track is requested
			int level = CustomUnitySingletonPersistent<DataManager>.Instance.currentLevelNormal;	
			
			//activate settings
			CustomUnitySingleton<RacingGameKit.Race_Manager>.Instance.RacePlayers 	= LevelArray[level].numberOfOpponents + 1;
			// With the line above, RacePlayers is the opponents plus one for the player, e.g. 3
			// opponents give 4 racers; laps are copied unchanged.
			CustomUnitySingleton<RacingGameKit.Race_Manager>.Instance.RaceLaps 		= LevelArray[level].numberOfLaps;
			
			
			//circuit race
			if(LevelArray[level].raceType == LevelSetup.RaceType.Circuit)
			{
				CustomUnitySingleton<RacingGameKit.Race_Manager>.Instance.RaceType	= RacingGameKit.RaceTypeEnum.Circuit;
				CustomUnitySingleton<RacingGameKit.Race_Manager>.Instance.KickLastRacerAfter2ndLast = false;
			}
			
			
			//knockout race mode
			if(LevelArray[level].raceType == LevelSetup.RaceType.Knockout)
			{
				CustomUnitySingleton<RacingGameKit.Race_Manager>.Instance.RaceType	= RacingGameKit.RaceTypeEnum.LapKnockout;
				// Among the modes ActivateTrack sets, only knockout turns on removal of the last
				// racer.
				CustomUnitySingleton<RacingGameKit.Race_Manager>.Instance.KickLastRacerAfter2ndLast = true;
			}
			
			
			//time attack race
			if(LevelArray[level].raceType == LevelSetup.RaceType.TimeAttack)
			{
				CustomUnitySingleton<RacingGameKit.Race_Manager>.Instance.RaceType 	= RacingGameKit.RaceTypeEnum.TimeAttack;
				CustomUnitySingleton<RacingGameKit.Race_Manager>.Instance.KickLastRacerAfter2ndLast = false;
			}


			// trackIndex was clamped in CustomAwake, so it lies inside trackArray when the array
			// is non-empty.
			trackArray[LevelArray[level].trackIndex].TrackObject.SetActive(true);
			if(LevelArray[level].direction == LevelSetup.Direction.Forward)
			{
				trackArray[LevelArray[level].trackIndex].ForwardDirectionObject.SetActive(true);
			}else
			{
				trackArray[LevelArray[level].trackIndex].BackwardDirectionObject.SetActive(true);
			}
		}
	}
	
	public void DeActivateTrack()
	{
		// The null checks skip unassigned slots, so a Track may leave any of its three objects
		// empty.
		for(int i = 0; i < trackArray.Length; i++)
		{
			if(trackArray[i].TrackObject != null)
			{
				trackArray[i].TrackObject.SetActive(false);
			}
			
			if(trackArray[i].ForwardDirectionObject != null)
			{
				trackArray[i].ForwardDirectionObject.SetActive(false);
			}
			
			if(trackArray[i].BackwardDirectionObject != null)
			{
				trackArray[i].BackwardDirectionObject.SetActive(false);
			}
		}
	}


	#region level object classes
	//track setup class
	[System.Serializable]
	public class Track
	{
		public GameObject TrackObject;
		public GameObject ForwardDirectionObject;
		public GameObject BackwardDirectionObject;
	}


	[System.Serializable]
	public class LevelSetup
	{
		public enum Direction {
			Forward,
			Backward
		}
		
		public enum RaceType {
			Circuit, 
			Knockout, 
			TimeAttack
		}

		//variables
		public int trackIndex;
		public Direction direction;
		public RaceType raceType;
		/// <summary>
		/// These defaults apply to new entries in the Inspector; CustomAwake still clamps them.
		/// </summary>
		public int numberOfOpponents 	= 5;
		public int numberOfLaps 		= 3;
		public float enemySpeed			= 0.5f;
		
		/// <summary>
		/// Medal thresholds in seconds; CustomAwake sets a 20 second floor on gold and keeps silver
		/// and bronze no lower than the tier above.
		/// </summary>
		public int timeTargetGold 		= 300; //Second
		public int timeTargetSilver 	= 320; //Second
		public int timeTargetBronze 	= 350; //Second
		
	}
	#endregion
}
