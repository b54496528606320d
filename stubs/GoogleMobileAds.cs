// Stand-in for the Google Mobile Ads (AdMob) SDK: every request loads at once; what would be shown
// on screen is printed.
using System;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public enum AdSize { SmartBanner }

	public enum AdPosition { Bottom }

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			public Builder AddTestDevice(string deviceId)
			{
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class Ad
	{
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		protected bool loaded;

		/// <summary>
		/// In this stub every load succeeds at once and OnAdFailedToLoad is never raised; the real
		/// SDK loads over the network and can fail.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}
	}

	public class BannerView : Ad
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

		public void Show()
		{
			UnityEngine.Debug.Log("AdMob banner shown");
		}

		public void Hide()
		{
			UnityEngine.Debug.Log("AdMob banner hidden");
		}

		public void Destroy()
		{
			UnityEngine.Debug.Log("AdMob banner destroyed");
		}
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) { }

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if (loaded) UnityEngine.Debug.Log("AdMob interstitial shown");
			loaded = false;
		}

		public void Destroy()
		{
			UnityEngine.Debug.Log("AdMob interstitial destroyed");
		}
	}
}
