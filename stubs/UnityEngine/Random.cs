// Stand-in for UnityEngine.Random.
namespace UnityEngine;

public static class Random
{
	private static readonly System.Random random = new System.Random();

	/// <summary>
	/// Unity includes max; NextDouble stays below one.
	/// </summary>
	public static float Range(float min, float max) => min + (max - min) * (float)random.NextDouble();

	public static Vector3 onUnitSphere
	{
		get
		{
			Vector3 v;
			do
				v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
			while (v.magnitude > 1f || v.magnitude < 0.01f);
			return v.normalized;
		}
	}
}
