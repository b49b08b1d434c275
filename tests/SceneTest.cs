using System;
using System.IO;
using RacingGameKit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's scene anew on empty PlayerPrefs, reads the log, and fails on an
/// exception a script threw.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected readonly StringWriter log = new StringWriter();

	protected SceneTest()
	{
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		Scene.Build();
	}

	protected int count(string text) => log.ToString().Split(text).Length - 1;

	protected static PersistentObjectData profile => DataManager.Instance.persistentObject;

	protected static T get<T>(string path) => GameObject.Find(path).GetComponent<T>();

	protected static bool shown(string path) => GameObject.Find(path).activeInHierarchy;

	protected static void startRace(int level)
	{
		profile.currentPack = level / DataManager.levelsPerPack;
		profile.currentLevel = level % DataManager.levelsPerPack;
		LevelContainer.Instance.ActivateTrack();
		UserInterface.Instance.goToPanel(GameObject.Find("UI/GameHud"));
		Race_Manager.Instance.IsRaceStarted = true;
	}

	public void Dispose() => Assert.DoesNotContain("Exception", log.ToString());
}
