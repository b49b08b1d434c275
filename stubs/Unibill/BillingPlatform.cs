// Stand-in for Unibill's billing platforms.
namespace Unibill.Impl
{
	public enum BillingPlatform
	{
		GooglePlay,
		AmazonAppStore,
		iOS,
		WindowsPhone8
	}
}
