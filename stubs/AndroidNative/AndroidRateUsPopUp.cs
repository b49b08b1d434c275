// Stand-in for the Android native plugin's rate prompt.
public class AndroidRateUsPopUp : AndroidDialog
{
	public static AndroidRateUsPopUp Create(string title, string message, string url)
	{
		return show(new AndroidRateUsPopUp(), title, message + " " + url, "Rate", "Remind", "Decline");
	}
}
