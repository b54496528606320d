/*
 * Holds the ad banner switches and the store link in one instance that survives scene loads. The
 * first Configure to wake becomes instance, and any later one destroys its own GameObject.
 */
using UnityEngine;

public class Configure : MonoBehaviour {

	public static Configure instance = null;

	public bool showBanner = true;
	public bool enableGoogleBanner = true;
	public bool showBannerOnLogoScene = true;
	public bool showBannerOnMainScene = true;
	public bool showBannerOnOptionScene = true;
	public string googleStoreAppID = "https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME";

	void Awake()
	{
		if (instance == null) {instance = this;}
		else if (instance != null) {Destroy(gameObject);}
		// This runs for a duplicate too, after its Destroy call.
		DontDestroyOnLoad(gameObject);
	}

	public bool IsShowBanner()
	{
		return showBanner;
	}
}
