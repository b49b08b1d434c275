// Stand-in for UnityEngine.MonoBehaviour: a script that the player loop sends its messages.
using System.Collections;

namespace UnityEngine;

public class MonoBehaviour : Component
{
	private bool isEnabled = true;
	internal bool awoken, started, live;

	public bool enabled
	{
		get => isEnabled;
		set
		{
			if (isEnabled == value)
				return;
			isEnabled = value;
			if (awoken && gameObject.activeInHierarchy)
				setLive(value);
		}
	}

	// OnEnable and OnDisable take turns, whether the component or its object was switched.
	internal void setLive(bool on)
	{
		if (live == on)
			return;
		live = on;
		PlayerLoop.send(this, on ? "OnEnable" : "OnDisable");
	}

	public void StartCoroutine(IEnumerator routine)
	{
		Coroutine coroutine = new Coroutine(this, routine);
		if (coroutine.next())
			PlayerLoop.coroutines.Add(coroutine);
	}

	public void StopCoroutine(IEnumerator routine) => PlayerLoop.coroutines.RemoveAll(c => c.routine == routine);
}
