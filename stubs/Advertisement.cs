// Stand-in for the ad service: no ad is fetched. An ad is ready once the service is initialized, and
// showing one prints it.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		private static string gameId;
		private static bool testMode;

		public static void Initialize(string gameId, bool testMode)
		{
			Advertisement.gameId = gameId;
			Advertisement.testMode = testMode;
			Engine.Log("ads: started for game " + gameId + (testMode ? " in test mode" : ""));
		}

		public static bool isReady()
		{
			return gameId != null;
		}

		public static void Show()
		{
			Engine.Log("ads: an interstitial ad was shown");
		}
	}
}
