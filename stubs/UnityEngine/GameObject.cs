// Stand-in for UnityEngine.GameObject: the hierarchy's objects, their components and their activation.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object
{
	internal readonly List<Component> components = new List<Component>();
	private bool active = true;
	public int layer;
	public Transform transform { get; }

	public GameObject(string name)
	{
		this.name = name;
		transform = new Transform { gameObject = this };
		PlayerLoop.roots.Add(transform);
	}

	public GameObject gameObject => this;
	public bool activeSelf => active;
	public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	public T[] GetComponents<T>() => components.OfType<T>().ToArray();

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T { gameObject = this };
		components.Add(component);
		if (component is MonoBehaviour behaviour && activeInHierarchy)
			wake(behaviour);
		return component;
	}

	public void SetActive(bool value)
	{
		bool was = activeInHierarchy;
		active = value;
		if (was != activeInHierarchy)
			changed(value);
	}

	// Unlike Unity's, this finds inactive objects too, by name or by path from a root.
	public static GameObject Find(string path)
	{
		// A name without a slash is looked for only among root objects here, whereas Unity
		// searches the whole hierarchy for it.
		GameObject found = null;
		foreach (string part in path.Split('/'))
		{
			found = (found == null ? PlayerLoop.roots : found.transform.children).FirstOrDefault(t => t.gameObject.name == part)?.gameObject;
			if (found == null)
				return null;
		}
		return found;
	}

	public void SendMessage(string methodName, params object[] args)
	{
		foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
			PlayerLoop.send(behaviour, methodName, args);
	}

	private static void wake(MonoBehaviour behaviour)
	{
		if (!behaviour.awoken)
		{
			behaviour.awoken = true;
			PlayerLoop.send(behaviour, "Awake");
		}
		if (behaviour.enabled)
			behaviour.setLive(true);
	}

	internal void changed(bool on)
	{
		foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
		{
			if (on)
				wake(behaviour);
			else
			{
				behaviour.setLive(false);
				PlayerLoop.coroutines.RemoveAll(c => c.owner == behaviour);
			}
		}
		foreach (Transform child in transform.children.ToArray())
			if (child.gameObject.active)
				child.gameObject.changed(on);
	}

	internal GameObject clone()
	{
		GameObject copy = new GameObject(name) { active = active, layer = layer };
		copy.transform.localPosition = transform.localPosition;
		copy.transform.localRotation = transform.localRotation;
		copy.transform.localScale = transform.localScale;
		foreach (Component component in components)
		{
			Component part = (Component)component.copy();
			part.gameObject = copy;
			if (part is MonoBehaviour behaviour)
				behaviour.awoken = behaviour.started = behaviour.live = false;
			copy.components.Add(part);
		}
		foreach (Transform child in transform.children)
			child.gameObject.clone().transform.attach(copy.transform);
		return copy;
	}

	internal void destroy()
	{
		if (activeInHierarchy)
			changed(false);
		(transform.parent?.children ?? PlayerLoop.roots).Remove(transform);
		mark();
	}

	internal void mark()
	{
		destroyed = transform.destroyed = true;
		foreach (Component component in components)
			component.destroyed = true;
		foreach (Transform child in transform.children)
			child.gameObject.mark();
	}
}
