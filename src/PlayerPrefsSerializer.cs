using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Keeps the run's one profile, read once from PlayerPrefs and saved there encrypted with
/// DataManager's encryptionKey.
/// </summary>
public class PlayerPrefsSerializer : CustomUnitySingletonPersistent<PlayerPrefsSerializer>
{
	private PersistentObjectData persistentObject;

	public PersistentObjectData getPersistentObject()
	{
		if (persistentObject == null)
		{
			persistentObject = load();
		}
		return persistentObject;
	}

	public void savePersistentObject()
	{
		using (Aes aes = createAes())
		{
			byte[] data = aes.EncryptCbc(JsonSerializer.SerializeToUtf8Bytes(getPersistentObject()), aes.IV);
			PlayerPrefs.SetString(DataManager.PERSISTENT_DATA_TAG, Convert.ToBase64String(aes.IV) + ":" + Convert.ToBase64String(data));
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// A new profile when none is saved, when it can't be read with this key, or when it is locked
	/// to another device.
	/// </summary>
	private PersistentObjectData load()
	{
		if (PlayerPrefs.HasKey(DataManager.PERSISTENT_DATA_TAG))
		{
			string[] saved = PlayerPrefs.GetString(DataManager.PERSISTENT_DATA_TAG).Split(':');
			try
			{
				using (Aes aes = createAes())
				{
					byte[] data = aes.DecryptCbc(Convert.FromBase64String(saved[1]), Convert.FromBase64String(saved[0]));
					PersistentObjectData loaded = JsonSerializer.Deserialize<PersistentObjectData>(data);
					if (!DataManager.Instance.lockToDevice || loaded.deviceUniqueIdentifier == SystemInfo.deviceUniqueIdentifier)
					{
						return loaded;
					}
				}
			}
			catch (Exception e)
			{
				Debug.Log("Saved profile can't be read: " + e.Message);
			}
		}
		return new PersistentObjectData();
	}

	private Aes createAes()
	{
		Aes aes = Aes.Create();
		aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(DataManager.Instance.encryptionKey));
		return aes;
	}
}
