// Stand-in for UnityEngine.Coroutine: a routine that resumes when the game time it waits for has come.
using System.Collections;

namespace UnityEngine;

public class Coroutine
{
	internal readonly MonoBehaviour owner;
	internal readonly IEnumerator routine;
	internal double resumeAt;

	internal Coroutine(MonoBehaviour owner, IEnumerator routine)
	{
		this.owner = owner;
		this.routine = routine;
	}

	internal bool next()
	{
		if (!routine.MoveNext())
			return false;
		resumeAt = Time.now + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
		return true;
	}
}
