// Stand-in for the racing game kit's race manager: the race settings and standings, and its clocks.
using UnityEngine;

namespace RacingGameKit
{
	public class Race_Manager : MonoBehaviour
	{
		public static Race_Manager Instance;
		public int RacePlayers;
		public int RaceLaps;
		public RaceTypeEnum RaceType;
		public bool KickLastRacerAfter2ndLast;
		public int playerStanding = 1;
		public int totalRacers;
		public int playerCurrentLap = 1;
		public float TimeTotal;
		public float TimeCurrent;
		public GameObject PlayerCarObject;
		public bool IsRaceStarted;
		public bool IsRaceFinished;

		void Awake()
		{
			Instance = this;
		}

		void Update()
		{
			if (IsRaceStarted && !IsRaceFinished)
			{
				TimeTotal += Time.deltaTime;
				TimeCurrent += Time.deltaTime;
			}
		}
	}
}
