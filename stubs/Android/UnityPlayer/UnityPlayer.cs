// Stand-in for Android's com.unity3d.player.UnityPlayer and the game's activity: the activity the
// plug-ins are handed, which gives out the billing service.
using com.android.vending.billing;

namespace com.unity3d.player
{
	public static class UnityPlayer
	{
		public static readonly UnityPlayerActivity currentActivity = new UnityPlayerActivity();
	}

	public sealed class UnityPlayerActivity
	{
		private BillingService service;

		/// <summary>Where pictures are saved on the device; the host may set another folder.</summary>
		public static string picturesDirectory = "Pictures";

		public void init()
		{
			service = new BillingService();
		}

		public BillingService getService()
		{
			return service;
		}

		public void release()
		{
			service = null;
		}
	}
}
