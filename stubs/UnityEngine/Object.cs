// Stand-in for UnityEngine.Object: names, Destroy at the end of the frame, Instantiate and the scene lookup.
namespace UnityEngine;

public class Object
{
	public string name;
	internal bool destroyed;

	public static implicit operator bool(Object o) => o != null && !o.destroyed;

	public override string ToString() => name + " (" + GetType().Name + ")";

	internal Object copy() => (Object)MemberwiseClone();

	public static void Destroy(Object o)
	{
		if (o is GameObject go && go)
			PlayerLoop.destroying.Add(go);
	}

	// There is one scene and it is never unloaded, so every object already outlives the loads.
	public static void DontDestroyOnLoad(Object o) { }

	public static Object Instantiate(Object original) => Instantiate(original, ((GameObject)original).transform.position, ((GameObject)original).transform.rotation);

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		GameObject go = ((GameObject)original).clone();
		go.transform.position = position;
		go.transform.rotation = rotation;
		if (go.activeInHierarchy)
			go.changed(true);
		return go;
	}

	public static T FindObjectOfType<T>() where T : Object
	{
		foreach (GameObject go in PlayerLoop.active())
			if (go.GetComponent<T>() is T found)
				return found;
		return null;
	}
}
