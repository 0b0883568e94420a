// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad is shown; it keeps what
// was asked, the last placement shown and whether the banner is up, so that a run can see it.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static string lastPlacement;

		public static void Show (string placementId)
		{
			lastPlacement = placementId;
		}

		public static class Banner
		{
			public static bool showing;

			public static void Show (string placementId)
			{
				showing = true;
			}

			public static void Hide ()
			{
				showing = false;
			}
		}
	}
}
