// Stand-in for Chartboost's CBExternal: no ad is ever open here, so it never takes the back button.
namespace ChartboostSDK
{
	public static class CBExternal
	{
		public static bool onBackPressed()
		{
			return false;
		}
	}
}
