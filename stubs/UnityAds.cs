// Stand-in for the Unity Ads SDK: an ad is ready once the SDK is initialized, and every video
// shown plays to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized;

		public static void Initialize(string gameId)
		{
			isInitialized = true;
		}

		public static bool IsReady(string placementId)
		{
			return isInitialized;
		}

		public static void Show()
		{
			Show("video", new ShowOptions());
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Unity Ads " + placementId + " shown");
			options.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
