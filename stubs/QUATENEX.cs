// Stand-in for the publisher's SDK: the saved cash, and an ads object that shows nothing. No ad
// service exists here, so a reward video never grants anything.
using UnityEngine;

public class QUATENEX : MonoBehaviour {

	public static int PLAYER_CASH;
	public static QUATENEX Ads;

	static QUATENEX () {
		PLAYER_CASH = PlayerPrefs.GetInt ("PLAYER_CASH");
	}

	void Awake () {
		Ads = this;
		DontDestroyOnLoad (gameObject);
	}

	public void ShowGamePauseAd () {
		Debug.Log ("ad: game pause (none shown)");
	}

	public void ShowLevelFailedAd () {
		Debug.Log ("ad: level failed (none shown)");
	}

	public void ShowLevelCompleteAd () {
		Debug.Log ("ad: level complete (none shown)");
	}

	public void ShowBackToMainAd () {
		Debug.Log ("ad: back to main (none shown)");
	}

	public void ShowRewardBasedVideo () {
		Debug.Log ("ad: reward video unavailable, nothing granted");
	}
}
