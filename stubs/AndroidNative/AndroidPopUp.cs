// Stand-in for the Android native plugin's popups: each prints itself and stays open until the host answers it.
using UnityEngine;

public abstract class AndroidPopUp
{
	public static AndroidPopUp open;

	protected static T show<T>(T popUp, string title, string message, params string[] buttons) where T : AndroidPopUp
	{
		Debug.Log(typeof(T).Name + " \"" + title + "\" " + message + " [" + string.Join("] [", buttons) + "]");
		open = popUp;
		return popUp;
	}

	public static void answer(AndroidDialogResult result)
	{
		AndroidPopUp popUp = open;
		open = null;
		popUp.complete(result);
	}

	protected abstract void complete(AndroidDialogResult result);
}
