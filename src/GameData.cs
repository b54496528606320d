/*
 * Keeps the hint count in PlayerPrefs under "Hints", with 0 when unset. Reset deletes every
 * preference, the sound and vibrate flags included.
 */
using UnityEngine;

public class GameData : MonoBehaviour {

	public static GameData instance = null;

	public int hints
	{
		get { return PlayerPrefs.GetInt("Hints", 0); }
		set { PlayerPrefs.SetInt("Hints", value); }
	}

	void Awake()
	{
		if (instance == null) {instance = this;}
		else if (instance != null) {Destroy(gameObject);}
		DontDestroyOnLoad(gameObject);
	}

	public void Reset()
	{
		PlayerPrefs.DeleteAll();
	}
}
