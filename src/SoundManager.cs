using UnityEngine;

public class SoundManager : CustomUnitySingletonPersistent<SoundManager>
{
	/// <summary>
	/// The saved sound volume; 0 turns the sound off.
	/// </summary>
	public bool soundEnabled
	{
		get { return DataManager.Instance.persistentObject.soundVolume > 0; }
	}
}
