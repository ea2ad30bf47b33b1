// Stand-in for the StartApp ad plug-in: no ad network is here, so no ad is shown.
namespace StartApp
{
	public static class StartAppWrapper
	{
		public static bool adLoaded;
		public static void loadAd() => adLoaded = true;
		// No exit ad is shown, so the back press is left to the caller.
		public static bool onBackPressed(string gameObjectName) => false;
	}
}
