// Stand-in for UnityEngine.Application: the device's quit, browser and web page each print one line.
using System.Linq;

namespace UnityEngine;

public static class Application
{
	public static void Quit()
	{
		Debug.Log("Application.Quit");
		PlayerLoop.broadcast("OnApplicationQuit");
		PlayerLoop.running = false;
	}

	public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);

	public static void ExternalCall(string functionName, params object[] args) => Debug.Log("Application.ExternalCall " + functionName + "(" + string.Join(", ", args.Select(a => "\"" + a + "\"")) + ")");
}
