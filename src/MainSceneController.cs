/*
 * Main menu behaviour: on start it clears the LevelLoader selection, fills the button labels from
 * Language, applies the configured banner visibility and starts automatic multiplayer
 * authentication. The button handlers share one buttonClicked flag, so only the first click on any
 * of them plays the sound and leaves the scene. Escape quits the application.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainSceneController : MonoBehaviour 
{
    public Text playText;
    public Text multiplayerText;
    public Text shopText;
    public Text optionsText;

    private bool buttonClicked;

    // Use this for initialization
    void Start () 
    {
        // Resets the selection so a later path starts with no quiz type and with level and logo at
        // zero.
        LevelLoader.instance.multiplayerMode = false;
        LevelLoader.instance.quizType = QUIZ_TYPE.NONE;
        LevelLoader.instance.level = 0;
        LevelLoader.instance.logo = 0;
        playText.text = Language.instance.TextPlay;
        shopText.text = Language.instance.TextShop;
        optionsText.text = Language.instance.TextOptions;

        if (Configure.instance.IsShowBanner() && Configure.instance.showBannerOnMainScene) // true, when banner must be shown
        {
            AdsManager.instance.GoogleShowBanner();
        }
        else if (Configure.instance.IsShowBanner() && !Configure.instance.showBannerOnMainScene) // false, when banner must be hidden
        {
            AdsManager.instance.GoogleHideBanner();
        }

        MultiplayerPlatform.Instance.InitializeInstance();
        // Only failure is logged; success needs no further action here.
        Action<bool> authCallback = (bool success) =>
        {
            if (success)
            {
            }
            else
            {
                Debug.Log("Auto Authorize failed!");
            }
        };
        MultiplayerPlatform.Instance.Authenticate(authCallback, true);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) // to close game in the Main menu use 'Esc' button for Android
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Clears progress through GameData and ignores buttonClicked, so it still runs after a
    /// navigation click.
    /// </summary>
    public void ResetGameData()
    {
        GameData.instance.Reset();
    }

    public void PlayButtonClick()
    {
        if (buttonClicked)
        {
            return;
        }
        // The flag is set before the transition starts, so repeated taps during it cannot start a
        // second load.
        buttonClicked = true;

        SoundManager.instance.ButtonClickAudio();
        // Play picks the logo quiz here, after Start reset the type to NONE.
        LevelLoader.instance.quizType = QUIZ_TYPE.LOGO_QUIZ;
        gameObject.GetComponent<SceneTransition>().PerformTransition("Levels");
    }

    public void ExtraLevelsButtonClick()
    {
    }

    public void GetHintsButtonClick()
    {
        if (buttonClicked)
        {
            return;
        }
        buttonClicked = true;

        SoundManager.instance.ButtonClickAudio();
        // Unlike Play, this loads the scene directly without SceneTransition.
        SceneManager.LoadScene("Shop");
    }

    public void OptionsButtonClick()
    {
        if (buttonClicked)
        {
            return;
        }
        buttonClicked = true;

        SoundManager.instance.ButtonClickAudio();
        SceneManager.LoadScene("Options");  
    }

    public void MultiplayerButtonClick()
    {
        if (buttonClicked)
        {
            return;
        }
        buttonClicked = true;

        SoundManager.instance.ButtonClickAudio();
        SceneManager.LoadScene("Multiplayer");
    }
}
