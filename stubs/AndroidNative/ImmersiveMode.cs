// Stand-in for the Android native plugin's immersive mode: it prints that it is on.
using UnityEngine;

public class ImmersiveMode
{
	public static readonly ImmersiveMode instance = new ImmersiveMode();

	public void EnableImmersiveMode()
	{
		Debug.Log("Immersive mode enabled");
	}
}
