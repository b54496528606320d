/*
 * A single instance that survives scene loads and holds the menu captions. The two static strings
 * are PlayerPrefs keys: SoundManager treats a stored 1 as on, and any other value, or no value, as
 * off.
 */
using UnityEngine;

public class Language : MonoBehaviour {

	public static Language instance = null;

	public static string stringSoundOn = "SoundOn";
	public static string stringVibrateOn = "VibrateOn";

	public string TextPlay = "Play";
	public string TextShop = "Shop";
	public string TextOptions = "Options";
	public string TextSoundOn = "Sound: On";
	public string TextSoundOff = "Sound: Off";
	public string TextVibrateOn = "Vibrate: On";
	public string TextVibrateOff = "Vibrate: Off";

	void Awake()
	{
		if (instance == null) {instance = this;}
		else if (instance != null) {Destroy(gameObject);}
		DontDestroyOnLoad(gameObject);
	}
}
