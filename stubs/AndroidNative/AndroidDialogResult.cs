// Stand-in for the Android native plugin's popup results.
public enum AndroidDialogResult
{
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED
}
