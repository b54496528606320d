/*
 * Drives the options screen. It shows localized labels, toggles the sound and vibrate settings
 * stored in PlayerPrefs as 1 or 0, and opens the Google Play leaderboard or the store page.
 * LeaderboardController wraps Play Games score reporting and leaderboard display, signing the
 * player in first when showing. Every button handler shares one click flag, so a second tap within
 * a second is ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class LeaderboardController
{
	static System.Action<bool> onCompleted;

	public static void ReportScore(long score)
	{
        string leaderboardID = "YOUR_LEADERBOARD_ID";

        // Scores are reported only for a signed-in player; otherwise the call returns without
        // prompting a sign-in.
        if (!PlayGamesPlatform.Instance.IsAuthenticated())
        {
            return;
        }
        PlayGamesPlatform.Instance.ReportScore(score, leaderboardID, (bool success) =>
        {
            if (success)
            {
            }
            else
            {
                Debug.Log("Report Score Failed!");
            }
        });
    }

    public static void Show()
    {
        string leaderboardID = "YOUR_LEADERBOARD_ID";

        // A player who is not signed in is asked to sign in, and the leaderboard opens only if
        // that succeeds.
        if (!PlayGamesPlatform.Instance.IsAuthenticated())
        {
            PlayGamesPlatform.Instance.Authenticate((bool success) =>
            {
                if (success)
                {
                    PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardID);
                }
                else
                {
                    Debug.Log("Leaderboard login failed!");
                }
            });
        }
        else
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardID);
        }
    }
}

public class OptionsSceneController : MonoBehaviour {

	public Text titleText;
	public Text soundText;
	public Text vibrateText;

	/// <summary>
	/// Set by each button and cleared one second later by ResetButtonClicked, so repeated taps in
	/// that window are ignored.
	/// </summary>
	bool buttonClicked = false;

	// Use this for initialization
	void Start () 
	{
		titleText.text = Language.instance.TextOptions;
		// A missing key reads as 0, so sound and vibrate show as off until the player turns them
		// on.
		if(PlayerPrefs.GetInt(Language.stringSoundOn, 0)==1)
		{
			soundText.text = Language.instance.TextSoundOn;
		}
		else
		{
			soundText.text = Language.instance.TextSoundOff;
		}
		
		if(PlayerPrefs.GetInt(Language.stringVibrateOn, 0)==1)
		{
			vibrateText.text = Language.instance.TextVibrateOn;
		}
		else
		{
			vibrateText.text = Language.instance.TextVibrateOff;
		}

		// The banner is shown or hidden only when banners are enabled at all; otherwise it is left
		// untouched.
		if(Configure.instance.IsShowBanner() && Configure.instance.showBannerOnOptionScene)
		{
			AdsManager.instance.GoogleShowBanner();
		}
		else if(Configure.instance.IsShowBanner() && !Configure.instance.showBannerOnOptionScene)
		{
			AdsManager.instance.GoogleHideBanner();
		}
	}
	
	public void BackButtonClick()
	{
		if(buttonClicked)
			return;
		
		// Back does not start the reset coroutine, so the flag stays set while the Main scene
		// loads.
		buttonClicked = true;
		
		SoundManager.instance.ButtonClickAudio ();
		SceneManager.LoadScene ("Main");
	}

	IEnumerator ResetButtonClicked()
	{
		yield return new WaitForSeconds(1.0f);
		
		buttonClicked = false;
	}
	
	public void SoundButtonClick()
	{
		if(buttonClicked)
			return;
		
		buttonClicked = true;
		
		StartCoroutine(ResetButtonClicked());
		
		// Reads the stored value and writes the opposite, keeping the label in step with
		// PlayerPrefs.
		if(PlayerPrefs.GetInt(Language.stringSoundOn, 0)==1)
		{
			PlayerPrefs.SetInt(Language.stringSoundOn, 0);
			soundText.text = Language.instance.TextSoundOff;
		}
		else
		{
			PlayerPrefs.SetInt(Language.stringSoundOn, 1);
			soundText.text = Language.instance.TextSoundOn;
		}

		SoundManager.instance.ButtonClickAudio();
	}
	
	public void VibrateButtonClick()
	{
		if(buttonClicked)
			return;
		
		buttonClicked = true;

		StartCoroutine(ResetButtonClicked());

		SoundManager.instance.ButtonClickAudio();

		if(PlayerPrefs.GetInt(Language.stringVibrateOn, 0)==1)
		{
			PlayerPrefs.SetInt(Language.stringVibrateOn, 0);
			vibrateText.text = Language.instance.TextVibrateOff;
		}
		else
		{
			PlayerPrefs.SetInt(Language.stringVibrateOn, 1);
			vibrateText.text = Language.instance.TextVibrateOn;
		}

		// Runs after the new vibrate value has been saved.
		SoundManager.instance.Vibrate ();
	}

	public void LeaderboardButtonClick()
	{
		if(buttonClicked)
			return;

		buttonClicked = true;

		StartCoroutine(ResetButtonClicked());

		SoundManager.instance.ButtonClickAudio();
		StartCoroutine (ShowLeaderboard ());
	}

	IEnumerator ShowLeaderboard()
	{
		// Opening waits half a second after the click sound is played.
		yield return new WaitForSeconds (0.5f);
		LeaderboardController.Show ();
	}

	public void RateButtonClick()
	{
		if(buttonClicked)
			return;

		buttonClicked = true;

		StartCoroutine(ResetButtonClicked());

		SoundManager.instance.ButtonClickAudio();

		StartCoroutine (OpenURL ());
	}

	IEnumerator OpenURL()
	{
		yield return new WaitForSeconds (0.5f);
		
		Application.OpenURL(Configure.instance.googleStoreAppID);
	}
}
