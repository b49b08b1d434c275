// Stand-in for UnityEngine.Input: keys and tilt, given by the host.
using System.Collections.Generic;

namespace UnityEngine;

public static class Input
{
	public static Vector3 acceleration;
	private static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

	public static bool GetKeyDown(KeyCode key) => down.Contains(key);

	// The key goes down in the next frame and is down for that frame only.
	public static void press(KeyCode key) => pressed.Add(key);

	internal static void nextFrame()
	{
		down = pressed;
		pressed = new HashSet<KeyCode>();
	}
}
