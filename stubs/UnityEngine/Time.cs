// Stand-in for UnityEngine.Time: game time, advanced by the player loop and scaled by timeScale.
namespace UnityEngine;

public static class Time
{
	internal static double now;
	public static float time => (float)now;
	public static float deltaTime { get; internal set; }
	public static float timeScale = 1f;
}
