// Stand-ins for the MobFox and ironSource Unity plug-ins: what they would show is printed; an
// ironSource interstitial shows once per load.
using UnityEngine;

public class MobFox
{
	public static MobFox Instance = new MobFox();

	public void RequestMobFoxInterstitial(string hash) { }

	public void ShowMobFoxInterstitial()
	{
		Debug.Log("MobFox interstitial shown");
	}

	public void ShowMobFoxBanner()
	{
		Debug.Log("MobFox banner shown");
	}

	public void HideMobFoxBanner()
	{
		Debug.Log("MobFox banner hidden");
	}
}

public class IronSource
{
	public static IronSource Agent = new IronSource();
	bool ready;

	public void init(string appKey) { }

	public void onApplicationPause(bool isPaused)
	{
		Debug.Log("ironSource paused: " + isPaused);
	}

	public void loadInterstitial()
	{
		ready = true;
	}

	public bool isInterstitialReady()
	{
		return ready;
	}

	public void showInterstitial()
	{
		if (ready) Debug.Log("ironSource interstitial shown");
		ready = false;
	}
}
