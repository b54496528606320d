/*
 * Keeps one persistent ad controller alive across scenes and routes ad requests to several
 * networks: AdMob banners and interstitials, Unity Ads, Chartboost, MobFox and IronSource. Awake
 * keeps a single instance and initializes the networks. Start then requests the first AdMob banner
 * and interstitial, and each interstitial request also preloads IronSource and Chartboost. Callers
 * ask for an interstitial through GoogleShowInterstitial, where a shared static counter decides
 * which network, if any, is tried on that call. Banner show and hide wait until the AdMob banner
 * has loaded, and a finished rewarded video is reported to the shop scene controller.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour {

	/// <summary>
	/// Set by the first Awake; any later copy destroys itself, so other scripts reach the manager
	/// through this field.
	/// </summary>
	public static AdsManager instance = null;

	BannerView bannerView;
	InterstitialAd interstitial;
	bool autocache = true;
	/// <summary>
	/// Becomes true on the first AdMob banner load, and StartShowBanner and StartHideBanner poll it
	/// before touching the banner.
	/// </summary>
	bool bannerLoaded = false; 
	/// <summary>
	/// Static, so the rotation in GoogleShowInterstitial continues across calls and scenes rather
	/// than restarting per instance.
	/// </summary>
	static int counter = 0;
	
	public string mobfoxBanner = "YOUR_MOBFOX_BANNER_HASH";
	public string mobfoxInterstitial = "YOUR_MOBFOX_INTERSTITIAL_HASH";

	public string ironSrcAppKey;

	bool hasInterstitial;
	/// <summary>
	/// Returned from shouldDisplayInterstitial. It starts false, so Chartboost interstitials are
	/// declined until the counter-7 branch sets it.
	/// </summary>
	bool showInterstitial;
	
	void Awake() 
	{
		// A second manager, for example one placed in a scene that is loaded again, is destroyed
		// and returns before any SDK is initialized again.
		if (instance == null) {instance = this;} 
		else if (instance != null) {Destroy(gameObject); return;} 
		DontDestroyOnLoad(gameObject);

		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

		Chartboost.setAutoCacheAds(autocache);
		Chartboost.setMediation(CBMediation.AdMob, "1.0");
		Debug.Log("Is Initialized: " + Chartboost.isInitialized());

		MobFox.Instance.RequestMobFoxInterstitial(mobfoxInterstitial);
		IronSource.Agent.init (ironSrcAppKey);
	}

	void Start()
	{
		GoogleRequestBanner();
		GoogleRequestInterstitial();
	}
	
	void OnApplicationPause(bool isPaused) 
	{
		IronSource.Agent.onApplicationPause(isPaused);
	}
	
	void OnEnable()
	{
		// The instance check stops a duplicate whose Awake returned early from adding a second set
		// of Chartboost handlers.
		if (instance == this) {SetupDelegates();}
	}
	
	private void SetupDelegates()
	{
		Chartboost.didInitialize += didInitialize;
		
		Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial += didDismissInterstitial;
		Chartboost.didCloseInterstitial += didCloseInterstitial;
		Chartboost.didClickInterstitial += didClickInterstitial;
		Chartboost.didCacheInterstitial += didCacheInterstitial;
		Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
		Chartboost.didDisplayInterstitial += didDisplayInterstitial;
	}


	public void WatchRewardedVideo()
	{
		Debug.Log ("initialized " + Advertisement.isInitialized);

		if (Advertisement.IsReady("rewardedVideo")) 
		{
			// HandleShowResult receives the outcome, and only a finished view grants the reward.
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		} 
		else 
		{
			Debug.Log("Unity Ads: Rewarded video is not ready.");
		}
	}

	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			
			// Looks up the shop controller by tag at the moment the video finishes, so the reward
			// reaches whichever shop scene is loaded.
			GameObject shopScene = GameObject.FindGameObjectWithTag("Shop Scene Controller");
			shopScene.GetComponent<ShopSceneController>().OnVideoWatched();
			
			break;
		case ShowResult.Skipped:
			
			Debug.Log ("Unity Ads: The ad was skipped before reaching the end.");
			
			break;
		case ShowResult.Failed:
			
			Debug.LogError ("Unity Ads: The ad failed to be shown.");
			
			break;
		}
	}
	
	public void GoogleRequestBanner()
	{
		string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
		// The first successful load is hidden in HandleAdLoaded, so the banner stays off screen
		// until GoogleShowBanner asks for it.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		// Called when an ad request has successfully loaded.
		bannerView.OnAdLoaded += HandleAdLoaded;
		// Called when an ad request failed to load.
		bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
		// Called when an ad is clicked.
		bannerView.OnAdOpening += HandleAdOpened;
		bannerView.OnAdClosed += HandleAdClosed;
		bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
		
		bannerView.LoadAd(this.createAdRequest());
	}
	
	public void GoogleRequestInterstitial()
	{
		string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
		// The previous interstitial is destroyed before a new one replaces it, because an AdMob
		// interstitial is shown once. GoogleShowInterstitial calls this right after Show to
		// preload the next one.
		if(interstitial != null)
		{
			interstitial.Destroy();
		}
		interstitial = new InterstitialAd(adUnitId);
		// Called when an ad request has successfully loaded.
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		// Called when an ad is clicked.
		interstitial.OnAdOpening += HandleInterstitialOpened;
		interstitial.OnAdClosed += HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
		
		interstitial.LoadAd(this.createAdRequest());

		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");

		// Also preloads the IronSource and Chartboost interstitials that later counter values may
		// show.
		StartCoroutine (initializeAds());
	}

	IEnumerator initializeAds()
	{
		IronSource.Agent.loadInterstitial ();
		// Chartboost caching starts half a second after the IronSource load request.
		yield return new WaitForSeconds (0.5f);
		
		Chartboost.cacheInterstitial(CBLocation.Default);

		yield return null;
	}
	
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
			.Build();
	}
	
	public void GoogleShowInterstitial()
	{
		// Worked rotation: counts 3, 6 and 9 try AdMob, falling back to MobFox when AdMob is not
		// loaded. Counts 5 and 10 try IronSource, 7 Chartboost, 11 MobFox and 13 Unity Ads, while
		// counts such as 1, 2 and 4 show nothing. Branches are checked in order, so 15 and 21 go
		// to AdMob and 35 to IronSource. A null interstitial sends multiples of 3 on to the later
		// checks.
		counter++;

		if (interstitial != null && counter % 3 == 0)
		{
			if (interstitial.IsLoaded())
			{
				interstitial.Show ();
				GoogleRequestInterstitial ();

				Debug.Log ("admob");
			}
			else
			{
				MobFox.Instance.ShowMobFoxInterstitial();
			}
		}
		else if (counter % 5 == 0)
		{
			if (IronSource.Agent.isInterstitialReady()) 
			{
				IronSource.Agent.showInterstitial ();
			} 

			// A new IronSource load is requested whether or not an ad was shown, so a later
			// multiple of 5 can have one ready.
			IronSource.Agent.loadInterstitial ();
		}
		else if (counter % 7 == 0) 
		{
			
			Debug.Log ("initialized " + Chartboost.isInitialized());
			
			if (Chartboost.hasInterstitial(CBLocation.Default)) {
				// Must be set before showInterstitial, because Chartboost asks
				// shouldDisplayInterstitial before displaying.
				showInterstitial = true;
				Chartboost.showInterstitial(CBLocation.Default);
				
				Debug.Log ("chartboost");
			}
			
		} 
		else if(counter % 11 == 0)
		{
			Debug.Log ("mobfox");

			MobFox.Instance.ShowMobFoxInterstitial();
		}
		else if(counter % 13 == 0)
		{
			Debug.Log ("Unity");

			Advertisement.Show ();
		}
	}

	
	public void GoogleShowBanner()
	{
		// Configure picks the banner network. With AdMob off, MobFox shows its banner at once
		// without waiting for any load.
		if(Configure.instance.enableGoogleBanner)
		{
			StartCoroutine(StartShowBanner());
		}
		else
		{
			MobFox.Instance.ShowMobFoxBanner();
		}
	}
	
	IEnumerator StartShowBanner()
	{
		// Polls every 0.1 seconds, because a Show issued before the first load would be undone by
		// the Hide in HandleAdLoaded.
		while(!bannerLoaded)
		{
			yield return new WaitForSeconds(0.1f);
		}
		
		if(bannerView != null)
		{
			bannerView.Show();
		}
	}
	
	public void GoogleDestroyBanner()
	{
		if(bannerView != null)
		{
			bannerView.Destroy();
		}
	}
	
	public void GoogleHideBanner()
	{
		if(Configure.instance.enableGoogleBanner)
		{
			StartCoroutine(StartHideBanner());
		}
		else
		{
			MobFox.Instance.HideMobFoxBanner();
		}
	}
	
	IEnumerator StartHideBanner()
	{
		// Waits the same way as StartShowBanner, so the hide is applied to a loaded banner.
		while(!bannerLoaded)
		{
			yield return new WaitForSeconds(0.1f);
		}
		
		if(bannerView != null)
		{
			bannerView.Hide();
		}
	}
	
	public void HandleAdLoaded(object sender, System.EventArgs args)
	{
		// Only the first load hides the banner; later loads leave its visibility to the Show and
		// Hide calls.
		if(!bannerLoaded)
		{
			bannerLoaded = true;
			bannerView.Hide();
		}
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, System.EventArgs args)
	{
		
	}
	
	void HandleAdClosing(object sender, System.EventArgs args)
	{
		
	}
	
	public void HandleAdClosed(object sender, System.EventArgs args)
	{
		
	}
	
	public void HandleAdLeftApplication(object sender, System.EventArgs args)
	{
		
	}
	
	//interstitial callbacks
	
	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		
	}
	
	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		
	}
	
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
	}
	
	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		
	}

		//Chartboost callbacks
		void didInitialize(bool status) {
			Debug.Log(string.Format("didInitialize: {0}", status));
		}
		
		void didFailToLoadInterstitial(CBLocation location, CBImpressionError error) {
			Debug.Log(string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location));
		}
		
		void didDismissInterstitial(CBLocation location) {
			Debug.Log("didDismissInterstitial: " + location);
		}
		
		void didCloseInterstitial(CBLocation location) {
			Debug.Log("didCloseInterstitial: " + location);
		}
		
		void didClickInterstitial(CBLocation location) {
			Debug.Log("didClickInterstitial: " + location);
		}
		
		void didCacheInterstitial(CBLocation location) {
			Debug.Log("didCacheInterstitial: " + location);
		}
		
		bool shouldDisplayInterstitial(CBLocation location) {
			Debug.Log("shouldDisplayInterstitial @" + location + " : " + showInterstitial);
			// Chartboost displays the cached ad only when this returns true.
			return this.showInterstitial;
		}
		
		void didDisplayInterstitial(CBLocation location) {
			Debug.Log("didDisplayInterstitial: " + location);
		}
}
