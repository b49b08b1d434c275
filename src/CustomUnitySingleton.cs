using UnityEngine;

/// <summary>
/// Gives the scene's one T to everyone through Instance. It is kept from Awake, so a panel hidden
/// after it woke is still found.
/// </summary>
public class CustomUnitySingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (!instance)
			{
				instance = FindObjectOfType<T>();
			}
			return instance;
		}
	}

	protected virtual void Awake()
	{
		instance = this as T;
		CustomAwake();
	}

	protected virtual void CustomAwake()
	{
	}
}
