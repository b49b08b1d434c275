/*
 * Serializable record of a player's saved state: currency, purchases, level progress, control and
 * audio settings, and the current car, pack and level. The constructor fills first-run defaults,
 * and resetProgress clears progress while keeping settings.
 */
using System;
using UnityEngine;

// Our (serializable) data structure for the persistent data
[Serializable]
public class PersistentObjectData
{
    #region Public Constructors

    public PersistentObjectData() 
    {
        diamonds = 10;
        
        upgradeArray = new int[100];
        itemArray = new bool[100];

        isShowingAds = true;
        
        boughtCars = new bool[30];
        // Holds one slot more than DataManager.totalLevels, because completing the last level
        // unlocks the index after it.
        unlockLevels = new bool[DataManager.totalLevels+1];
        starsLevels = new int[DataManager.totalLevels+1];
        musicVolume = 1f;
        soundVolume = 1f;
        analyticsUserType = false;
        

        

        completedAchievements = new bool[100];

        showCompleteTutorial = true;

        hasRatedApp = false;

        cameraType = false;

        // Records the identifier of the device the data was created on.
        deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;

        steerType = 0;
        steerPosition = 0;
        steerSensitivity = 0.5f;
        autoAcceleration = true;
        showPedals = true;

        controlType = true;

        currentCar = 0;
        currentPack = 0;
        // New data starts at pack 0, level 0, which DataManager treats as always unlocked.
        currentLevel = 0;
    }

    #endregion Public Constructors

    #region Public Properties

    public int diamonds { get; set; }

    public int[] upgradeArray { get; set; }

    public bool[] itemArray { get; set; }

    public bool isShowingAds { get; set; }

    public int currentPack { get; set; }

    public int currentLevel { get; set; }

    public bool[] boughtCars { get; set; }

    public bool[] unlockLevels { get; set; }

    public int[] starsLevels { get; set; }

    public bool[] completedAchievements { get; set; }

    public int steerType { get; set; }

    public int steerPosition { get; set; }

    public float steerSensitivity { get; set; }

    public bool autoAcceleration { get; set; }

    public bool showPedals { get; set; }

    public bool controlType { get; set; }

    public float musicVolume { get; set; }

    public float soundVolume { get; set; }

    public bool analyticsUserType { get; set; }

    public bool showCompleteTutorial { get; set; }

    public bool hasRatedApp { get; set; }

    public bool cameraType { get; set; }

    public int currentCar { get; set; }

    public string deviceUniqueIdentifier { get; set; }

    #endregion Public Properties

    public void resetProgress()
    {
        // Replaces the unlock, star, item, upgrade, car and achievement arrays with fresh ones of
        // the constructor's sizes; diamonds, settings, currentPack, currentLevel and the device
        // identifier keep their values.
        unlockLevels = new bool[DataManager.totalLevels + 1];
        starsLevels = new int[DataManager.totalLevels + 1];
        itemArray = new bool[100];
        upgradeArray = new int[100];
        boughtCars = new bool[30];
        completedAchievements = new bool[100];
    }
}
