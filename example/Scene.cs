/*
 * Builds the game's scene in code. Objects are named by slash paths, and obj creates any object
 * that is missing, along with its parents. Every root is deactivated before components are added.
 * Because AddComponent only wakes a component when its object is active, no Awake runs until all
 * references are wired. The roots are then activated in list order, except Prefabs, which stays
 * asleep as a store of templates, and one frame is run. wait advances game time in frames of Step
 * seconds.
 */
using System;
using RacingGameKit;
using RacingGameKit.Racers;
using RacingGameKit.RGKCar.CarControllers;
using UnityEngine;

/// <summary>
/// The game's scene as the inspector sets it up. Prefabs wait under the inactive Prefabs root.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Seconds of game time per frame, so one second is 50 frames.
	/// </summary>
	public const float Step = 0.02f;

	public static void Build()
	{
		PlayerLoop.clear();
		string[] roots = { "Managers", "Race", "PlayerCar", "AICar", "UI", "Prefabs", "KillZone", "ArrowWall", "Portal", "CameraPivot", "MinimapArea", "DiscoBall" };
		// Had a root been active, AddComponent would wake each component at once, while the fields
		// set below were still empty.
		foreach (string root in roots)
		{
			obj(root).SetActive(false);
		}

		// Within one object, components wake in the order they are added, so the managers wake in
		// this order.
		add<DataManager>("Managers");
		add<MobileManager>("Managers");
		add<GameManager>("Managers").bundleId = "com.example.racing";
		add<AnalyticsManager>("Managers");
		add<WebManager>("Managers");
		add<SoundManager>("Managers");
		add<PlayerPrefsSerializer>("Managers");

		// Under the inactive Prefabs root, the projectile and its explosion never wake and serve
		// only as templates.
		ProjectileScript projectile = add<ProjectileScript>("Prefabs/Projectile");
		projectile.explosion = obj("Prefabs/Explosion");
		projectile.speedH = 20f;
		projectile.speedV = 0f;
		projectile.lifeTime = 2f;
		add<SwiftShadow>("Prefabs/Shadow");

		Race_Manager race = add<Race_Manager>("Race");
		LevelContainer levels = add<LevelContainer>("Race");
		// Each track needs Track1 to Track5 with Forward and Backward children; obj creates all of
		// them.
		levels.trackArray = new LevelContainer.Track[5];
		for (int i = 0; i < levels.trackArray.Length; i++)
		{
			string track = "Race/Track" + (i + 1);
			levels.trackArray[i] = new LevelContainer.Track { TrackObject = obj(track), ForwardDirectionObject = obj(track + "/Forward"), BackwardDirectionObject = obj(track + "/Backward") };
		}
		// Out-of-range opponents, tracks and medal times, as the clamping on awake expects them.
		levels.LevelArray = new LevelContainer.LevelSetup[DataManager.totalLevels];
		for (int i = 0; i < levels.LevelArray.Length; i++)
		{
			// For example, i = 5 gives race type 2, trackIndex 5 (one past the five tracks),
			// direction 5 / 2 % 2 = 0 and 5 opponents.
			levels.LevelArray[i] = new LevelContainer.LevelSetup { raceType = (LevelContainer.LevelSetup.RaceType)(i % 3), trackIndex = i % 6, direction = (LevelContainer.LevelSetup.Direction)(i / 2 % 2), numberOfOpponents = i % 7, timeTargetGold = 10, timeTargetSilver = 15, timeTargetBronze = 20 };
		}
		add<ProjectileContainer>("Race");
		// Each car prefab gets its own controller, so a copy made from it drives like the scene's
		// player car.
		add<PlayerCars>("Race").playerCarPrefab = new[] { obj("Prefabs/CarRed"), obj("Prefabs/CarBlue") };
		add<RGKCar_C2_MobileRace>("Prefabs/CarRed");
		add<RGKCar_C2_MobileRace>("Prefabs/CarBlue");

		race.PlayerCarObject = obj("PlayerCar");
		add<RGKCar_C2_MobileRace>("PlayerCar");
		add<AudioSource>("PlayerCar");
		FireProjectile gun = add<FireProjectile>("PlayerCar");
		gun.projectile = obj("Prefabs/Projectile");
		gun.muzzleFlash = obj("PlayerCar/Muzzle");
		// Places the muzzle 2 units ahead of the car along its local z axis.
		gun.muzzleFlash.transform.localPosition = new Vector3(0f, 0f, 2f);
		gun.shot = new AudioClip { name = "shot" };
		add<AudioSource>("PlayerCar/EngineSound");
		add<AudioScript>("PlayerCar/EngineSound");

		add<RGK_Racer_Basic_AI>("AICar");
		// The AI car starts 20 units ahead on z; its box sits two levels below it and moves with
		// it.
		obj("AICar").transform.position = new Vector3(0f, 0f, 20f);
		add<BoxCollider>("AICar/Body/Box").size = new Vector3(2f, 1f, 4f);
		obj("AICar/Body/Box").layer = 10;

		// The kill zone is a trigger box from y = -21 to -19 and from -50 to 50 on x and z, which
		// catches a car that falls below the track.
		obj("KillZone").transform.position = new Vector3(0f, -20f, 0f);
		BoxCollider killZone = add<BoxCollider>("KillZone");
		killZone.size = new Vector3(100f, 2f, 100f);
		killZone.isTrigger = true;
		add<ColliderTrigger>("KillZone");

		buildUI();

		// Both renderers hold the same material object, so a change made through either one shows
		// on both.
		Material wall = new Material();
		add<Renderer>("ArrowWall").sharedMaterial = wall;
		add<ArrowWallAnimation>("ArrowWall");
		add<Renderer>("Portal").sharedMaterial = wall;
		add<Portal>("Portal");

		RotateCamera orbit = add<RotateCamera>("CameraPivot");
		orbit.cam = obj("CameraPivot/Camera").transform;
		// The camera hangs 3 units above and 10 behind the pivot that RotateCamera turns.
		orbit.cam.localPosition = new Vector3(0f, 3f, -10f);
		orbit.camYLimit = new Vector2(1f, 8f);

		obj("MinimapArea").transform.position = new Vector3(0f, 100f, 0f);
		BoxCollider area = add<BoxCollider>("MinimapArea");
		// With scale 1, the box spans x from -100 to 300, z from -150 to 250 and y from 99.5 to
		// 100.5.
		area.center = new Vector3(100f, 0f, 50f);
		area.size = new Vector3(400f, 1f, 400f);
		// buildUI ran above, so the MinimapPanel already exists here; earlier, GetComponent would
		// give null.
		add<MinimapCalculator>("MinimapArea").minimapPanel = obj("UI/Minimap").GetComponent<MinimapPanel>();

		obj("DiscoBall").transform.position = new Vector3(0f, 10f, 30f);
		SS_Discoball ball = add<SS_Discoball>("DiscoBall");
		ball.ShadowPrefab = obj("Prefabs/Shadow");
		ball.LightsCount = 8;

		foreach (string root in roots)
		{
			// Roots wake in the order listed above, so Managers wakes before Race and UI; Prefabs
			// stays off so its templates never run.
			obj(root).SetActive(root != "Prefabs");
		}
		PlayerLoop.frame(Step);
	}

	public static void wait(float seconds)
	{
		// Rounding uses banker's rounding: "wait 1" runs 50 frames, while "wait 0.01" gives 0.5,
		// which rounds to 0, so no frame runs, as with any negative time.
		for (int i = (int)Math.Round(seconds / Step); i > 0; i--)
		{
			PlayerLoop.frame(Step);
		}
	}

	private static void buildUI()
	{
		UserInterface ui = add<UserInterface>("UI");
		// The array order matters, because UserInterface shows the first screen, Menu, at start
		// and hides the others.
		ui.screenObjects = new[] { obj("UI/Menu"), obj("UI/Pause"), obj("UI/GameHud"), obj("UI/Complete") };
		add<MoreGamesButton>("UI/Menu/MoreGames").zone = MoreGamesButton.mZones.titleScreen;
		add<PausePanel>("UI/Pause");
		add<GameHud>("UI/GameHud");

		RaceUIManager hud = add<RaceUIManager>("UI/GameHud");
		hud.startLights = new[] { obj("UI/GameHud/Light1"), obj("UI/GameHud/Light2"), obj("UI/GameHud/Light3"), obj("UI/GameHud/Light4") };
		hud.startLightBases = obj("UI/GameHud/LightBases");
		hud.currentPositionLabel = label("Position");
		hud.maxPositionLabel = label("MaxPosition");
		hud.currentLapLabel = label("Lap");
		hud.maxLapLabel = label("MaxLap");
		hud.totalTimeMinutes = label("TotalMinutes");
		hud.totalTimeSeconds = label("TotalSeconds");
		hud.totalTimeFractions = label("TotalFractions");
		hud.totalTimeDots = new[] { label("TotalDot1"), label("TotalDot2") };
		hud.lapTimeMinutes = label("LapMinutes");
		hud.lapTimeSeconds = label("LapSeconds");
		hud.lapTimeFractions = label("LapFractions");
		hud.lapTimeDots = new[] { label("LapDot1"), label("LapDot2") };
		hud.speedLabel = label("Speed");
		hud.wrongWayIcon = obj("UI/GameHud/WrongWay");
		// The wrong-way icon starts hidden before the UI root is activated, so it never shows at
		// start.
		hud.wrongWayIcon.SetActive(false);
		hud.CompletePanel = obj("UI/Complete");
		add<FreeDriveChecker>("UI/GameHud/FreeDriveChecker").gameObjectList = new[] { obj("UI/GameHud/Position"), obj("UI/GameHud/MaxPosition") };

		MobileUIController controls = add<MobileUIController>("UI/GameHud/Controls");
		controls.leftButton = button("Left");
		controls.rightButton = button("Right");
		controls.rightButtonRight = button("RightRight");
		controls.accButton = button("Acc");
		controls.accButtonInvis = button("AccInvis");
		controls.brakeButtonRight = button("BrakeRight");
		controls.brakeButtonRight2 = button("BrakeRight2");
		controls.brakeButtonLeft = button("BrakeLeft");
		controls.brakeButtonInvis = button("BrakeInvis");
		controls.brakeButtonAllInvis = button("BrakeAllInvis");
		controls.fireButtonHide = obj("UI/GameHud/Controls/Fire");
		// This curve maps 0 to 0 and 1 to 1, and in this AnimationCurve it holds at the ends, so
		// steering input passes through clamped to 0–1.
		controls.SteeringCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

		MinimapPanel minimap = add<MinimapPanel>("UI/Minimap");
		minimap.trackMaps = new GameObject[4];
		minimap.parameters = new MinimapPanel.MapParameters[4];
		for (int i = 0; i < 4; i++)
		{
			minimap.trackMaps[i] = obj("UI/Minimap/Map" + (i + 1));
			// Each map sprite, Map1 to Map4 under UI/Minimap, is given a fixed 200 by 200 size.
			minimap.trackMaps[i].AddComponent<UISprite>().localSize = new Vector2(200f, 200f);
			minimap.parameters[i] = new MinimapPanel.MapParameters();
		}
	}

	private static UILabel label(string name)
	{
		return add<UILabel>("UI/GameHud/" + name);
	}

	private static IsPressedButton button(string name)
	{
		return add<IsPressedButton>("UI/GameHud/Controls/" + name);
	}

	private static T add<T>(string path) where T : Component, new()
	{
		return obj(path).AddComponent<T>();
	}

	// The object at path, made with its parents where it is missing.
	private static GameObject obj(string path)
	{
		// Find here also sees inactive objects, so a path made while its root was off is found
		// again rather than duplicated.
		GameObject go = GameObject.Find(path);
		if (go == null)
		{
			// For "UI/GameHud/Speed" the name is "Speed" and the parent path is "UI/GameHud",
			// built first the same way; a path without a slash stays a root.
			int slash = path.LastIndexOf('/');
			go = new GameObject(path.Substring(slash + 1));
			if (slash > 0)
			{
				go.transform.parent = obj(path.Substring(0, slash)).transform;
				// The new child sits at its parent's origin.
				go.transform.localPosition = Vector3.zero;
			}
		}
		return go;
	}
}
