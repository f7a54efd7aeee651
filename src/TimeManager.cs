/*
 * Counts the level's time down from its QuateNex limit and asks GameManager for the time-up panel
 * at zero. The static isTimerPaused flag, set and cleared by GameManager, gates the countdown. In
 * testing mode the clock starts at 0 and counts up. givingStars reads the remaining time
 * afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TimeManager : MonoBehaviour {

    public QuateNex QuateNex;

	public GameManager mGameManager;
	public Text timeText;
	/// <summary>
	/// Static, so each scene's Awake overwrites the previous level's remaining time.
	/// </summary>
	public static float maxTime = 120f;

    public static bool isTimerPaused = true;

	public bool testing;

	void Awake(){
		maxTime = QuateNex.levelTimes [PlayerPositionManager.currentLevel];

		if (testing) {
			maxTime = 0;
		}
	}

	// Use this for initialization
	void Start () {
	
	}

	public void updatePlayerCash (int cashEarnd){
		QUATENEX.PLAYER_CASH += cashEarnd;
		PlayerPrefs.SetInt ("PLAYER_CASH", QUATENEX.PLAYER_CASH);
	}

	public void setPlayerCash(){
		
	}
	
	// Update is called once per frame
	void Update () {

		if (testing == false) {
			if (isTimerPaused == false) {
				maxTime -= Time.deltaTime;
				timeText.text = timeFormater (maxTime);

				// isTimerPaused is set by timesUpNow, so this branch runs once and the "Time's UP"
				// text stays.
				if (maxTime <= 0) {
					mGameManager.timesUpNow ();
					timeText.text = "Time's UP";
				}
			}
		} else {
			if (testing && isTimerPaused == false) {
				maxTime += Time.deltaTime;
				timeText.text = timeFormater (maxTime);
			}

		}

	}

	/// <summary>
	/// 3 stars while more than half the level's time is left, 2 while more than 20 seconds are,
	/// else 1.
	/// </summary>
	public int givingStars(){
		int starCounter = 0;

		// With a 120 s limit: 70 s left is above 60, giving 3 stars; 40 s left gives 2; 15 s left
		// gives 1.
		if (maxTime > QuateNex.levelTimes [PlayerPositionManager.currentLevel] / 2f) {
			starCounter = 3;
		}else if (maxTime <= QuateNex.levelTimes [PlayerPositionManager.currentLevel] / 2f && maxTime > 20) {
			starCounter = 2;
		} else {
			starCounter = 1;
		}
		return starCounter;
	}

    string timeFormater(float time)
    {
        // Seconds are truncated, e.g. 75.6 becomes "00:01:15".
        TimeSpan t = TimeSpan.FromSeconds(time);
        return string.Format("{0:D2}:{1:D2}:{2:D2}",t.Hours,t.Minutes,t.Seconds);
    }
}
