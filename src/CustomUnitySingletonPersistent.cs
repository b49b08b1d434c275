using UnityEngine;

/// <summary>
/// A singleton kept across scene loads. A second copy destroys its object.
/// </summary>
public class CustomUnitySingletonPersistent<T> : CustomUnitySingleton<T> where T : MonoBehaviour
{
	protected override void Awake()
	{
		if (Instance != this as T)
		{
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
		base.Awake();
	}
}
