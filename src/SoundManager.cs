/*
 * A single instance that survives scene loads. It plays the AudioSource on its own object and
 * vibrates, each only when its PlayerPrefs flag is exactly 1, so an unset flag counts as off.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager instance = null;

	void Awake()
	{
		if (instance == null) {instance = this;}
		else if (instance != null) {Destroy(gameObject);}
		DontDestroyOnLoad(gameObject);
	}

	public void ButtonClickAudio()
	{
		if(PlayerPrefs.GetInt(Language.stringSoundOn, 0)==1)
		{
			GetComponent<AudioSource>().Play();
		}
	}

	public void Vibrate()
	{
		if(PlayerPrefs.GetInt(Language.stringVibrateOn, 0)==1)
		{
			Handheld.Vibrate();
		}
	}
}
