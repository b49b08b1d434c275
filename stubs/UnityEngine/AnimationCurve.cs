// Stand-in for UnityEngine.AnimationCurve: a linear curve, held at its ends.
namespace UnityEngine;

public class AnimationCurve
{
	private float timeStart, valueStart, timeEnd, valueEnd;

	public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) => new AnimationCurve { timeStart = timeStart, valueStart = valueStart, timeEnd = timeEnd, valueEnd = valueEnd };

	public float Evaluate(float time) => valueStart + (valueEnd - valueStart) * Mathf.Clamp((time - timeStart) / (timeEnd - timeStart), 0f, 1f);
}
