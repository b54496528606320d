// Stand-in for the Chartboost SDK: a cached interstitial is shown once, and only when
// shouldDisplayInterstitial agrees.
using System;
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBLocation { Default }

	public enum CBMediation { AdMob }

	public enum CBImpressionError { Internal }

	public static class Chartboost
	{
		static bool cached;

		public static event Action<bool> didInitialize;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static event Action<CBLocation> didDismissInterstitial, didCloseInterstitial, didClickInterstitial, didCacheInterstitial, didDisplayInterstitial;
		public static event Func<CBLocation, bool> shouldDisplayInterstitial;

		public static void setAutoCacheAds(bool autoCacheAds) { }

		public static void setMediation(CBMediation mediation, string version) { }

		/// <summary>
		/// This stub always returns true, unlike the SDK, which reports true only once it has
		/// finished initializing.
		/// </summary>
		public static bool isInitialized()
		{
			return true;
		}

		public static void cacheInterstitial(CBLocation location)
		{
			cached = true;
			didCacheInterstitial?.Invoke(location);
		}

		public static bool hasInterstitial(CBLocation location)
		{
			return cached;
		}

		public static void showInterstitial(CBLocation location)
		{
			if (cached && shouldDisplayInterstitial != null && shouldDisplayInterstitial(location))
			{
				cached = false;
				Debug.Log("Chartboost interstitial shown");
				didDisplayInterstitial?.Invoke(location);
			}
		}
	}
}
