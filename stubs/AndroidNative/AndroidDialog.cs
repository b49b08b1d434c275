// Stand-in for the Android native plugin's yes/no dialog.
using System;

public class AndroidDialog : AndroidPopUp
{
	public Action<AndroidDialogResult> OnComplete;

	public static AndroidDialog Create(string title, string message, string yes, string no)
	{
		return show(new AndroidDialog(), title, message, yes, no);
	}

	protected override void complete(AndroidDialogResult result)
	{
		OnComplete?.Invoke(result);
	}
}
