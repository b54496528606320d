/*
 * Shows or hides the banner ad on start for screens at least 1.6 times taller than wide, and sends
 * the back button to the Level scene only once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LogoSceneController : MonoBehaviour 
{
    private bool buttonClicked;

    // Use this for initialization
    void Start () 
    {
        // For example, 1920/1080 gives about 1.78 and passes the check, while 1024/768 gives about
        // 1.33, so neither branch runs.
        float aspect = (float)Screen.height / Screen.width;
        bool tabletFormat = aspect >= 1.6f;

        if (Configure.instance.IsShowBanner() && tabletFormat && Configure.instance.showBannerOnLogoScene)
        {
            AdsManager.instance.GoogleShowBanner();
        }
        else if (Configure.instance.IsShowBanner() && tabletFormat && !Configure.instance.showBannerOnLogoScene)
        {
            AdsManager.instance.GoogleHideBanner();
        }
    }

    public void BackButtonClick()
    {
        if (buttonClicked)
        {
            return;
        }
        buttonClicked = true;

        SoundManager.instance.ButtonClickAudio();
        gameObject.GetComponent<SceneTransition>().PerformTransition("Level");
    }
}
