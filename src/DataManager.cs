/*
 * Applies level-progress rules to a persisted data object. Levels are grouped into packs, and a
 * pack/level pair maps to a flat index (pack*levelsPerPack + level) into the unlock and star
 * arrays. Methods read and change that object through persistentObject, report progress and
 * purchases to AnalyticsManager, and save when the application quits or pauses.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class DataManager : CustomUnitySingletonPersistent<DataManager>
{
    #region Private Fields

    public const int maxPacks = 4;
    public const int levelsPerPack = 4;
    public const int totalLevels = maxPacks*levelsPerPack;
    public bool isFreeDrive;

    #endregion Private Fields

    #region Public Fields

    public const string PERSISTENT_DATA_TAG = "persistantDataTag";

    // Encryption key & whether to lock to this device
    public string encryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
    public bool lockToDevice = true;
    internal bool isMenuActive;
    internal bool isMoreGamesActive;
    internal List<System.Object> sceneParams = new List<System.Object>();

    #endregion Public Fields

    #region Public Methods

    // Use this for initialization
    void Start()
    {
    }

    #endregion Public Methods

    #region Public Properties

    /// <summary>
    /// Each access goes through PlayerPrefsSerializer instead of a cached field, so all members
    /// work on whatever object it returns.
    /// </summary>
    public PersistentObjectData persistentObject
    {
        get { return PlayerPrefsSerializer.Instance.getPersistentObject(); }
    }

    #endregion Public Properties

    #region Private Methods

    void saveProgress()
    {
        PlayerPrefsSerializer.Instance.savePersistentObject();
    }

    #endregion Private Methods

    #region Unity Methods

    void OnApplicationQuit()
    {
        saveProgress();
    }

    /// <summary>
    /// Saves only when the app is paused, not when it resumes.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if(paused)
            saveProgress();
    }
    #endregion Unity Methods

    public int currentLevelNormal
    {
        get
        {
            // Gives the current level's flat index; for pack 2, level 1 this is 1 + 4*2 = 9.
            return persistentObject.currentLevel + levelsPerPack*persistentObject.currentPack;
        }
    }

    public decimal totalStars
    {
        get
        {
            int result = 0;
            // Counts stars only for unlocked levels among the 16 playable indices.
            for (int i = 0; i < totalLevels; i++)
            {
                if (persistentObject.unlockLevels[i])
                {
                    result += persistentObject.starsLevels[i];
                }
            }
            return result;
        }
    }

    public void resetProgress()
    {
        persistentObject.resetProgress();
    }

    public void levelComplete (int place)
    {
        // Keeps the best star count earned so far, then unlocks the next flat index; completing
        // index 15 writes index 16, the extra slot the arrays are sized for.
        persistentObject.starsLevels[this.currentLevelNormal] = Mathf.Max(place, persistentObject.starsLevels[this.currentLevelNormal]);
        persistentObject.unlockLevels[this.currentLevelNormal + 1] = true;

        AnalyticsManager.Instance.SendEventHit("LevelComplete", "Pack"+persistentObject.currentPack, "Level"+persistentObject.currentLevel, place);
    }

    public void setNextLevel()
    {
        // From the last level of any pack but the final one, moves to level 0 of the next pack;
        // otherwise advances within the pack; on the final level of the final pack nothing
        // changes.
        if (persistentObject.currentPack < maxPacks-1 && persistentObject.currentLevel == levelsPerPack-1)
        {
            persistentObject.currentPack++;
            persistentObject.currentLevel = 0;
        }
        else if (persistentObject.currentLevel < levelsPerPack - 1)
        {
            persistentObject.currentLevel++;
        }
    }

    public bool isPackActive(int pack)
    {
        // Pack 0 is always active; any other pack is active once the last level of the previous
        // pack is unlocked, so pack 2 checks index 2*4-1 = 7.
        return (pack == 0) || persistentObject.unlockLevels[pack * levelsPerPack - 1];
    }

    public bool isLevelActive(int pack, int level)
    {
        return (pack == 0 && level == 0) || persistentObject.unlockLevels[pack * levelsPerPack + level];
    }

    public void buyNewCar(int index)
    {
        string event_name = "BuyNewCar_Type" + index;
        AnalyticsManager.Instance.SendEventHit("BuyNewCar", event_name, event_name, 1);
        persistentObject.boughtCars[index] = true;
    }

    public void setLastLevel()
    {
        // Searches downward from the highest pack and scans only the first active pack found; the
        // break ends the search even if none of that pack's levels is active.
        for (int pack = maxPacks-1; pack >= 0; pack--)
        {
            if (isPackActive(pack))
            {
                for (int level = levelsPerPack-1; level >= 0; level--)
                {
                    if(isLevelActive(pack, level))
                    {
                        persistentObject.currentPack = pack;
                        persistentObject.currentLevel = level;

                        return;
                    }
                }
                break;
            }
        }
    }

    public void onPurchase()
    {
        // The paid-user event is sent only on the first purchase; after that the persisted flag
        // suppresses it.
        if (!persistentObject.analyticsUserType)
        {
            persistentObject.analyticsUserType = true;
            AnalyticsManager.Instance.SendEventHit("UserType", "UserPaid", "UserPaid", 1);
        }
    }

    public int getLevelNormal(int i)
    {
        return persistentObject.currentPack*levelsPerPack + i;
    }

    public bool isLastLevel
    {
        get
        {
            return this.persistentObject.currentLevel == levelsPerPack - 1 && this.persistentObject.currentPack == maxPacks - 1;
        }
    }

    public void unlockAllLevels()
    {
        for (int i = 0; i < totalLevels; i++)
        {
            persistentObject.unlockLevels[i] = true;
        }
    }
}
