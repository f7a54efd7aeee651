/*
 * Menu button handlers: they open links, load scenes by name behind a loading panel, reset the
 * stored player name, quit, and request a reward video.
 */
using UnityEngine;

public class SocailManager : MonoBehaviour {

	public GameObject loading;

	// Use this for initialization
	void Start () {
		// Time.timeScale persists across scene loads, so a scene left paused at 0 would otherwise
		// freeze this menu.
		Time.timeScale = 1;
		loading.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void openThisLink(string link){
		Application.OpenURL (link);
	}


	public void gotoLevel(string levelName){
		Application.LoadLevel (levelName);
		loading.SetActive (true);
	}

	public void getUserName(){
		// Stores an empty string under playerName, overwriting any stored name.
		PlayerPrefs.SetString ("playerName", string.Empty);
	} 

	public void quitGame(){

		Application.Quit ();

	}

	public void showRewardVideo(){
		if (QUATENEX.Ads) {
			QUATENEX.Ads.ShowRewardBasedVideo ();
		} else {
			Debug.Log ("QUATENEX Ads Instence not found");
		}

	}

}
