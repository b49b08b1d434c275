// Stand-in for UnityEngine.Mathf.
using System;

namespace UnityEngine;

public static class Mathf
{
	public static int Max(int a, int b) => Math.Max(a, b);

	public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
}
