// Stand-in for the Unity player: the scene's roots and the frame loop that the host drives.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class PlayerLoop
{
	public static bool running = true;
	internal static readonly List<Transform> roots = new List<Transform>();
	internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
	internal static readonly List<GameObject> destroying = new List<GameObject>();

	// A new start: the scene, time, input and what PlayerPrefs holds in memory are gone.
	public static void clear()
	{
		foreach (Transform root in roots)
			root.gameObject.mark();
		roots.Clear();
		coroutines.Clear();
		destroying.Clear();
		Time.now = 0;
		Time.timeScale = 1f;
		Input.acceleration = Vector3.zero;
		PlayerPrefs.keys = null;
		running = true;
	}

	public static void frame(float step)
	{
		Time.deltaTime = step * Time.timeScale;
		Time.now += Time.deltaTime;
		Input.nextFrame();
		foreach (MonoBehaviour behaviour in behaviours())
			if (!behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
			{
				behaviour.started = true;
				send(behaviour, "Start");
			}
		// Unlike Unity's fixed timestep, FixedUpdate runs at most once per frame, with that
		// frame's deltaTime.
		if (Time.deltaTime > 0f)
		{
			update("FixedUpdate");
			Physics.triggers();
		}
		update("Update");
		foreach (Coroutine coroutine in coroutines.ToArray())
			if (coroutines.Contains(coroutine) && coroutine.resumeAt <= Time.now + 1e-6 && !coroutine.next())
				coroutines.Remove(coroutine);
		foreach (GameObject go in destroying.ToArray())
			if (go)
				go.destroy();
		destroying.Clear();
	}

	public static void broadcast(string methodName, params object[] args)
	{
		foreach (GameObject go in active())
			go.SendMessage(methodName, args);
	}

	// The active objects, each before its children.
	public static List<GameObject> active()
	{
		List<GameObject> found = new List<GameObject>();
		foreach (Transform root in roots.ToArray())
			collect(root, found);
		return found;
	}

	private static void collect(Transform t, List<GameObject> found)
	{
		if (!t.gameObject.activeSelf)
			return;
		found.Add(t.gameObject);
		foreach (Transform child in t.children.ToArray())
			collect(child, found);
	}

	private static MonoBehaviour[] behaviours() => active().SelectMany(go => go.GetComponents<MonoBehaviour>()).ToArray();

	private static void update(string methodName)
	{
		foreach (MonoBehaviour behaviour in behaviours())
			if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				send(behaviour, methodName);
	}

	internal static void send(MonoBehaviour behaviour, string methodName, params object[] args)
	{
		MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		try
		{
			method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
		}
		catch (TargetInvocationException e)
		{
			Debug.Log(e.InnerException);
		}
	}
}

