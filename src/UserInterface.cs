using UnityEngine;

/// <summary>
/// Shows one of the screens at a time, the first one at start.
/// </summary>
public class UserInterface : CustomUnitySingleton<UserInterface>
{
	public GameObject[] screenObjects;

	void Start()
	{
		goToPanel(screenObjects[0]);
	}

	public void goToPanel(GameObject panel)
	{
		for (int i = 0; i < screenObjects.Length; i++)
		{
			if (screenObjects[i] != panel)
			{
				screenObjects[i].SetActive(false);
			}
		}
		panel.SetActive(true);
	}
}
