// Stand-in for Unibill's Unibiller: only the store the build bills through, Google Play unless set.
public static class Unibiller
{
	public static Unibill.Impl.BillingPlatform BillingPlatform = Unibill.Impl.BillingPlatform.GooglePlay;
}
