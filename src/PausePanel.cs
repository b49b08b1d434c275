using UnityEngine;

/// <summary>
/// Game time stands still while the pause screen is shown.
/// </summary>
public class PausePanel : CustomUnitySingleton<PausePanel>
{
	void OnEnable()
	{
		Time.timeScale = 0f;
	}

	void OnDisable()
	{
		Time.timeScale = 1f;
	}
}
