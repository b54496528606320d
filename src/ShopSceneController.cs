/*
 * Shows the saved hint count and adds videoReward, 5 by default, to it each time OnVideoWatched
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopSceneController : MonoBehaviour {

	public Text hintsText;
	public int videoReward = 5;

	void Start()
	{
		hintsText.text = GameData.instance.hints.ToString();
	}

	public void OnVideoWatched()
	{
		GameData.instance.hints += videoReward;
		hintsText.text = GameData.instance.hints.ToString();
	}
}
