/*
 * Each time it is enabled, hides every listed object in free-drive mode and shows them otherwise;
 * mode changes made while it stays enabled are not picked up.
 */
using UnityEngine;

public class FreeDriveChecker : MonoBehaviour {

    public GameObject[] gameObjectList;
    
    void OnEnable()
    {
        if (DataManager.Instance.isFreeDrive)
        {
            for (int i = 0; i < gameObjectList.Length; i++)
            {
                gameObjectList[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < gameObjectList.Length; i++)
            {
                gameObjectList[i].SetActive(true);
            }
        }
    }
}
