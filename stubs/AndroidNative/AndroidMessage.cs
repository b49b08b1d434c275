// Stand-in for the Android native plugin's message window.
using System;

public class AndroidMessage : AndroidPopUp
{
	public Action OnComplete;

	public static AndroidMessage Create(string title, string message, string ok)
	{
		return show(new AndroidMessage(), title, message, ok);
	}

	protected override void complete(AndroidDialogResult result)
	{
		OnComplete?.Invoke();
	}
}
