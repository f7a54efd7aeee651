/*
 * Runs one level's flow. Awake hides every panel and copies the objective, time and points for
 * PlayerPositionManager.currentLevel from the QuateNex asset. Start then pauses on the objective
 * panel and starts the music. Pausing, time-up, failure and completion each show their panel and
 * stop play by setting Time.timeScale to 0 and the static TimeManager.isTimerPaused flag, which
 * TimeManager reads every frame; resuming clears both. Completion adds the level's cash and writes
 * the next level's unlock key to PlayerPrefs, and nextLevel advances the static currentLevel
 * before loading the selection scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

	public static GameManager instance;

	public QuateNex QuateNex;

	public AudioSource mAudioSource;
	public AudioClip bgMusic, levelCompleteSound;
	public TimeManager mTimeManager;
	public PlayerPositionManager mPlayerPosManager;


	public Text cashEarn;

	public GameObject	pauseMenu,
	levelFailedMenu,
	levelCompleteMenu,
	timesUp,
	loading,
	objectiveMenu;

	public Text objText;
	public Text levelTimeText;
	public Text levelPointText;

	public GameObject nextLevelBtn;
	public GameObject congoText;

	/// <summary>
	/// Time.timeScale keeps its value across scene loads, so it is reset to 1 here; a restart from
	/// a paused panel would otherwise start frozen.
	/// </summary>
	void Awake(){
		instance = this;

		Time.timeScale = 1;
		pauseMenu.SetActive (false);
		levelFailedMenu.SetActive (false);
		levelCompleteMenu.SetActive (false);
		objectiveMenu.SetActive (false);
		timesUp.SetActive (false);

		// This runs in Awake so the objective texts are filled before Start shows the objective
		// panel.
		objectiveSetter (PlayerPositionManager.currentLevel);
	}

	void Start(){
		showObjectives ();

		mAudioSource.clip = bgMusic;
		mAudioSource.Play ();

		// Level 9 is treated as the last one: the completion panel offers no next-level button and
		// shows the closing text instead.
		if (PlayerPositionManager.currentLevel == 9) {
			nextLevelBtn.SetActive (false);
			congoText.SetActive (true);
		} else {
			nextLevelBtn.SetActive (true);
			congoText.SetActive (false);
		}
	}

	/// <summary>
	/// The game stays frozen with the timer stopped until readForGame or hideObjective clears both
	/// flags.
	/// </summary>
	public void showObjectives(){
		Time.timeScale = 0;
		objectiveMenu.SetActive (true);
		TimeManager.isTimerPaused = true;
	}

	public void readForGame(){
		Time.timeScale = 1;
		hideObjective ();
	}

	public void hideObjective(){
		objectiveMenu.SetActive (false);
		Time.timeScale = 1;
		TimeManager.isTimerPaused = false;
	}

	/// <summary>
	/// Time.timeScale 0 stops physics and scaled timers, while isTimerPaused stops the TimeManager
	/// countdown; resumeGame undoes both.
	/// </summary>
	public void pauseGame(){
		pauseMenu.SetActive (true);
		Time.timeScale = 0;
		TimeManager.isTimerPaused = true;

		// Unity null check: the ad call runs only when an QUATENEX.Ads instance exists.
		if (QUATENEX.Ads) {
			QUATENEX.Ads.ShowGamePauseAd ();
		}
		
	}

	public void resumeGame(){
		pauseMenu.SetActive (false);
		Time.timeScale = 1;
		TimeManager.isTimerPaused = false;
	}

	public void restartGame(){
		// currentLevel is not changed here, so the same level's data is used again after the
		// reload.
		Application.LoadLevel ("loading");
	}

	/// <summary>
	/// TimeManager calls this each frame while time is at or below zero and the timer runs; setting
	/// isTimerPaused here stops those calls after the first one.
	/// </summary>
	public void timesUpNow(){
		timesUp.SetActive (true);
		TimeManager.isTimerPaused = true;
		Time.timeScale = 0;

		if (QUATENEX.Ads) {
			QUATENEX.Ads.ShowLevelFailedAd ();
		}
	}

	public void levelFailed(){
		levelFailedMenu.SetActive (true);
		TimeManager.isTimerPaused = true;
		Time.timeScale = 0;


		if (QUATENEX.Ads) {
			QUATENEX.Ads.ShowLevelFailedAd ();
		}

	}

	public void levelComplete(){
		// Cash and the unlock key are saved before the game is frozen, so they persist even if the
		// player quits from this panel.
		levelCompleteMenu.SetActive (true);

		cashEarned (PlayerPositionManager.currentLevel);
		unlockLevels (PlayerPositionManager.currentLevel);

		Time.timeScale = 0;
		TimeManager.isTimerPaused = true;

		if (QUATENEX.Ads) {
			QUATENEX.Ads.ShowLevelCompleteAd ();
		}
	}

	public void playLevelCompleteSounds (){

		// Replaces the background music clip on the same source rather than layering a second
		// sound.
		mAudioSource.clip = levelCompleteSound;
		mAudioSource.Play ();

	}

	/// <summary>
	/// Copies the text, time and points for one level from the QuateNex asset. All three arrays need
	/// at least ten entries for level 9.
	/// </summary>
	void objectiveSetter(int number){
		// A number outside 0 to 9 matches no case and leaves the texts as they were set in the
		// scene.
		switch (number) {

		case 0:

			objText.text = this.QuateNex.levelObjectives [0];
			levelTimeText.text = this.QuateNex.levelTimes [0].ToString();
			levelPointText.text = this.QuateNex.levelPoints [0].ToString();

			break;

		case 1:

			objText.text = this.QuateNex.levelObjectives [1];
			levelTimeText.text = this.QuateNex.levelTimes [1].ToString();
			levelPointText.text = this.QuateNex.levelPoints [1].ToString();

			break;

		case 2:

			objText.text = this.QuateNex.levelObjectives [2];
			levelTimeText.text = this.QuateNex.levelTimes [2].ToString();
			levelPointText.text = this.QuateNex.levelPoints [2].ToString();

			break;

		case 3:

			objText.text = this.QuateNex.levelObjectives [3];
			levelTimeText.text = this.QuateNex.levelTimes [3].ToString();
			levelPointText.text = this.QuateNex.levelPoints [3].ToString();

			break;

		case 4:

			objText.text = this.QuateNex.levelObjectives [4];
			levelTimeText.text = this.QuateNex.levelTimes [4].ToString();
			levelPointText.text = this.QuateNex.levelPoints [4].ToString();

			break;

		case 5:

			objText.text = this.QuateNex.levelObjectives [5];
			levelTimeText.text = this.QuateNex.levelTimes [5].ToString();
			levelPointText.text = this.QuateNex.levelPoints [5].ToString();

			break;

		case 6:

			objText.text = this.QuateNex.levelObjectives [6];
			levelTimeText.text = this.QuateNex.levelTimes [6].ToString();
			levelPointText.text = this.QuateNex.levelPoints [6].ToString();

			break;

		case 7:

			objText.text = this.QuateNex.levelObjectives [7];
			levelTimeText.text = this.QuateNex.levelTimes [7].ToString();
			levelPointText.text = this.QuateNex.levelPoints [7].ToString();

			break;
		case 8:

			objText.text = this.QuateNex.levelObjectives [8];
			levelTimeText.text = this.QuateNex.levelTimes [8].ToString();
			levelPointText.text = this.QuateNex.levelPoints [8].ToString();

			break;

		case 9:

			objText.text = this.QuateNex.levelObjectives [9];
			levelTimeText.text = this.QuateNex.levelTimes [9].ToString();
			levelPointText.text = this.QuateNex.levelPoints [9].ToString();

			break;
		
		}
	}

	/// <summary>
	/// Each case sets the key for the level after the finished one to 1, e.g. finishing level 0
	/// writes levelTwo. Level 9 has no case, so finishing it unlocks nothing.
	/// </summary>
	void unlockLevels (int number){
		switch (number) {
		case 0:
			PlayerPrefs.SetInt ("levelTwo", 1);
			break;

		case 1:
			PlayerPrefs.SetInt ("levelThere", 1);
			break;

		case 2:
			PlayerPrefs.SetInt ("levelFour", 1);
			break;

		case 3:
			PlayerPrefs.SetInt ("levelFive", 1);
			break;

		case 4:
			PlayerPrefs.SetInt ("levelSix", 1);
			break;

		case 5:
			PlayerPrefs.SetInt ("levelSeven", 1);
			break;

		case 6:
			PlayerPrefs.SetInt ("levelEight", 1);
			break;

		case 7:
			PlayerPrefs.SetInt ("levelNine", 1);
			break;

		case 8:
			PlayerPrefs.SetInt ("levelTen", 1);
			break;


		}

	}

	/// <summary>
	/// Levels 0 to 7 add 1000 times (level + 1), level 8 adds 10000 and level 9 adds 12000. The
	/// label shows the new total, not the reward: with 2500 cash, finishing level 3 adds 4000 and
	/// shows "Cash Earned 6500", and that total is saved as PLAYER_CASH.
	/// </summary>
	void cashEarned(int number){
		switch (number) {
		
		case 0:
			cashEarn.text = "Cash Earned " + (QUATENEX.PLAYER_CASH+=1000);
			PlayerPrefs.SetInt ("PLAYER_CASH", QUATENEX.PLAYER_CASH);
			break;
		
		case 1:
			cashEarn.text = "Cash Earned " + (QUATENEX.PLAYER_CASH+= 2000);
			PlayerPrefs.SetInt ("PLAYER_CASH", QUATENEX.PLAYER_CASH);
			break;
		
		case 2:
			cashEarn.text = "Cash Earned " + (QUATENEX.PLAYER_CASH+= 3000);
			PlayerPrefs.SetInt ("PLAYER_CASH", QUATENEX.PLAYER_CASH);
			break;
		
		case 3:
			cashEarn.text = "Cash Earned " + (QUATENEX.PLAYER_CASH+= 4000);
			PlayerPrefs.SetInt ("PLAYER_CASH", QUATENEX.PLAYER_CASH);
			break;
		
		case 4:
			cashEarn.text = "Cash Earned " + (QUATENEX.PLAYER_CASH+= 5000);
			PlayerPrefs.SetInt ("PLAYER_CASH", QUATENEX.PLAYER_CASH);
			break;
		
		case 5:
			cashEarn.text = "Cash Earned " + (QUATENEX.PLAYER_CASH+= 6000);
			PlayerPrefs.SetInt ("PLAYER_CASH", QUATENEX.PLAYER_CASH);
			break;
		
		case 6:
			cashEarn.text = "Cash Earned " + (QUATENEX.PLAYER_CASH+= 7000);
			PlayerPrefs.SetInt ("PLAYER_CASH", QUATENEX.PLAYER_CASH);
			break;
		
		case 7:
			cashEarn.text = "Total Cash" + (QUATENEX.PLAYER_CASH+= 8000);
			PlayerPrefs.SetInt ("PLAYER_CASH", QUATENEX.PLAYER_CASH);
			break;
		
		case 8:
			cashEarn.text = "Total Cash" + (QUATENEX.PLAYER_CASH+= 10000);
			PlayerPrefs.SetInt ("PLAYER_CASH", QUATENEX.PLAYER_CASH);
			break;
		
		case 9:
			cashEarn.text = "Total Cash" + (QUATENEX.PLAYER_CASH+= 12000);
			PlayerPrefs.SetInt ("PLAYER_CASH", QUATENEX.PLAYER_CASH);
			break;		
		
		}
	}

	public void nextLevel(){
		mTimeManager.setPlayerCash ();
		levelCompleteMenu.SetActive (false);
		Time.timeScale = 1;
		// This repeats the unlock done in levelComplete; writing 1 to the same key leaves the
		// saved value unchanged.
		unlockLevels (PlayerPositionManager.currentLevel);
		// currentLevel is static, so the incremented value survives the scene load and picks the
		// next level's data there.
		PlayerPositionManager.currentLevel++;
		Application.LoadLevel ("levelSelection");
	}

	/// <summary>
	/// The loading panel is shown before the load so it covers the screen while the scene at build
	/// index 1 loads.
	/// </summary>
	public void backToMain(){
		loading.SetActive (true);
		Application.LoadLevel (1);

		if (QUATENEX.Ads) {
			QUATENEX.Ads.ShowBackToMainAd ();
		}

	}


}
