/*
 * Drives the gameplay scene through its level flow: setup from the chosen level and truck, the
 * objectives screen that holds time until readForGame, pause, fail, completion with its cash and
 * unlock keys, the countdown with its star rating, and the in-level controls. Each test sets the
 * static level and truck choice before loading, because the scene reads them on load. Results are
 * read back through shown texts, PlayerPrefs and Time.timeScale.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
	[Fact]
	public void LevelSetupJoinsTheChosenTruckPlacesItAndHoldsTheGameOnTheObjectives ()
	{
		// Levels and trucks count from zero: level 3 is shown as Level 4, truck 1 spawns as
		// truck2, and levelItems3 is the only item set shown.
		PlayerPositionManager.currentLevel = 3;
		TruckSwitchManager.SELECTED_TRUCK = 1;
		Load (Scenes.Gameplay);
		Transform truck = Player.Truck;
		Assert.Equal ("truck2", truck.name);
		Assert.False (Player.Shows ("truck1"));
		Assert.Same (truck, Find<RCC_Camera> ().playerCar);
		Assert.Same (truck, Find<MapCanvasController> ().playerTransform);
		Assert.Same (truck.GetComponent<gateClose> (), Find<TruckSwitchManager> ().findGate.mGateClose);
		Assert.True (Player.Shows ("levelItems3") && !Player.Shows ("levelItems2"));
		Assert.Equal ("Level 4: carry the passengers from the pickup station to the drop station", Player.Text ("objective"));
		Assert.Equal ("210", Player.Text ("levelTime"));
		Assert.Equal ("400", Player.Text ("levelPoints"));
		GameManager game = Find<GameManager> ();
		Assert.True (game.mAudioSource.isPlaying);
		Assert.True (game.nextLevelBtn.activeSelf && !game.congoText.activeSelf);

		// Until readForGame the objectives screen keeps Time.timeScale at 0, so a second of host
		// time leaves the truck at x 0; half a second after it, the truck stands at the spawn
		// point at x -30.
		Host.Run (1);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, truck.position.x);
		game.readForGame ();
		Host.Run (0.5f);
		Assert.Equal (-30, truck.position.x);
		Assert.False (Player.Shows ("spawnPoint2"));
		Assert.False (Player.Shows ("objectiveMenu"));
	}

	[Fact]
	public void PauseResumeFailRestartAndBackToMainWithTheirAdRequests ()
	{
		// Passing through the splash first turns on QUATENEX.Ads, which the ad-request log lines
		// below depend on.
		Load ("splash");
		GameManager game = Play ();
		Assert.Contains ("ad: game pause", Logged (game.pauseGame));
		Assert.True (Player.Shows ("pauseMenu"));
		Assert.Equal (0, Time.timeScale);
		game.resumeGame ();
		Assert.False (Player.Shows ("pauseMenu"));
		Assert.Equal (1, Time.timeScale);
		Assert.False (TimeManager.isTimerPaused);
		Assert.Contains ("ad: level failed", Logged (game.levelFailed));
		Assert.True (Player.Shows ("levelFailedMenu"));
		Assert.Contains ("ad: level complete", Logged (game.levelComplete));
		Assert.Contains ("ad: back to main", Logged (game.backToMain));
		Assert.True (Player.Shows ("loadingPanel"));
		Host.Step ();
		// Scene 1 is the start menu; restart goes back through the loading scene at index 3.
		Assert.Equal (1, Application.loadedLevel);

		Play ().restartGame ();
		Host.Step ();
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void TimerCountsDownOnlyAfterTheObjectivesAndTimesUpOnce ()
	{
		Load (Scenes.Gameplay);
		Host.Run (2);
		Assert.Equal ("", Player.Text ("time"));
		Find<GameManager> ().readForGame ();
		// One second after ready the clock shows 00:01:59, so this level starts at 120 seconds.
		Host.Run (1);
		Assert.Equal ("00:01:59", Player.Text ("time"));
		TimeManager timer = Find<TimeManager> ();
		Assert.Equal (3, timer.givingStars ());
		// Trace: 119 s left gives 3 stars, 40 s left after 79 more gives 2, 10 s left after 30
		// more gives 1, and 10.1 more runs the clock out.
		Host.Run (79);
		Assert.Equal (2, timer.givingStars ());
		Host.Run (30);
		Assert.Equal (1, timer.givingStars ());
		Host.Run (10.1f);
		Assert.True (Player.Shows ("timesUp"));
		Assert.Equal ("Time's UP", Player.Text ("time"));
		Assert.Equal (0, Time.timeScale);
		// After time is up the remaining time stays the same on later frames, so the time-up path
		// does not run again.
		float left = TimeManager.maxTime;
		Host.Run (1);
		Assert.Equal (left, TimeManager.maxTime);
	}

	[Fact]
	public void TimerInTestingModeCountsUpAndNeverTimesOut ()
	{
		Load (Scenes.Gameplay);
		TimeManager level = Find<TimeManager> ();
		level.enabled = false;
		// The replacement timer is built inactive so testing and its references are set before
		// Unity runs its enable callbacks on SetActive(true).
		GameObject testing = new GameObject ("testingTimer");
		testing.SetActive (false);
		TimeManager timer = testing.AddComponent<TimeManager> ();
		timer.testing = true;
		timer.QuateNex = level.QuateNex;
		timer.mGameManager = level.mGameManager;
		timer.timeText = level.timeText;
		testing.SetActive (true);
		Find<GameManager> ().readForGame ();
		// Counting up, 121 seconds reads 00:02:01 and passes the 120 second limit without a
		// time-up.
		Host.Run (121);
		Assert.Equal ("00:02:01", Player.Text ("time"));
		Assert.False (Player.Shows ("timesUp"));
	}

	[Fact]
	public void CompletingAMiddleLevelPaysUnlocksAndNextLevelReturnsToSelection ()
	{
		PlayerPositionManager.currentLevel = 4;
		// Starting from 500, completing index 4 shows and stores 5500 and unlocks levelSix;
		// nextLevel then moves the index to 5 and returns to level selection at normal time scale.
		QUATENEX.PLAYER_CASH = 500;
		GameManager game = Play ();
		game.levelComplete ();
		Assert.True (Player.Shows ("levelCompleteMenu"));
		Assert.Equal ("Cash Earned 5500", Player.Text ("cashEarned"));
		Assert.Equal (5500, PlayerPrefs.GetInt ("PLAYER_CASH"));
		Assert.Equal (1, PlayerPrefs.GetInt ("levelSix"));
		Assert.Equal (0, Time.timeScale);
		game.nextLevel ();
		Host.Step ();
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (5, PlayerPositionManager.currentLevel);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void TheLastLevelCongratulatesAndUnlocksNothing ()
	{
		// Index 9 is the last level: the congratulation text replaces the next button, 12000 is
		// paid from zero, and no unlock key is written.
		PlayerPositionManager.currentLevel = 9;
		GameManager game = Play ();
		Assert.True (!game.nextLevelBtn.activeSelf && game.congoText.activeSelf);
		game.levelComplete ();
		Assert.Equal ("Total Cash12000", Player.Text ("cashEarned"));
		Assert.Equal (12000, PlayerPrefs.GetInt ("PLAYER_CASH"));
		foreach (string key in new[] { "levelTwo", "levelThere", "levelFour", "levelFive", "levelSix", "levelSeven", "levelEight", "levelNine", "levelTen" })
			Assert.Equal (0, PlayerPrefs.GetInt (key));
	}

	[Fact]
	public void ControlButtonCyclesButtonsWheelAndTiltThenWraps ()
	{
		Play ();
		controllerManger controls = Find<controllerManger> ();
		// Each press advances one mode from the starting buttons mode, so the third press wraps
		// back to buttons with neither wheel nor tilt steering.
		string[] modes = { "wheel", "tilt", "buttons" };
		foreach (string mode in modes) {
			controls.changeControls ();
			Assert.Equal (mode, controls.thisImage.sprite.name);
			Assert.Equal (mode == "wheel", RCC_Settings.instance.useSteeringWheelForSteering);
			Assert.Equal (mode == "tilt", RCC_Settings.instance.useAccelerometerForSteering);
		}
	}

	[Fact]
	public void EngineButtonAlternatesOnInGreenAndOffInRed ()
	{
		Play ();
		engineONoff engine = Find<engineONoff> ();
		engine.oNoff ();
		Assert.Equal ("ON", engine.btnText.text);
		Assert.Equal (Color.green, engine.btnText.color);
		engine.oNoff ();
		Assert.Equal ("OFF", engine.btnText.text);
		Assert.Equal (Color.red, engine.btnText.color);
	}

	[Fact]
	public void APedestrianHitByTheTruckIsReplacedByItsRagdoll ()
	{
		Play ();
		Player.DriveTo (Scenes.PedestrianAt);
		Assert.False (Player.Shows ("pedestrian"));
		Assert.Equal (Scenes.PedestrianAt.x, GameObject.Find ("ragdoll(Clone)").transform.position.x);
	}

	[Fact]
	public void SuspensionFollowsItsWheelsHeight ()
	{
		Play ();
		CymeVoeSuspension suspension = Find<CymeVoeSuspension> ();
		suspension.wheel.transform.localPosition = new Vector3 (2, 0.1f, 1);
		Host.Step ();
		// Moving the wheel to height 0.1 must bring the suspension body to 0.42 within one step,
		// to four decimals.
		Assert.Equal (0.42f, suspension.transform.localPosition.y, 4);
	}

	[Fact]
	public void HintRemovesItselfEightSecondsIntoThePlay ()
	{
		Load (Scenes.Gameplay);
		// The eight seconds count from readForGame: ten seconds on the objectives screen leave the
		// hint up, and it goes between 7.9 and 8.1 seconds of play.
		Host.Run (10);
		Assert.True (Player.Shows ("hint"));
		Find<GameManager> ().readForGame ();
		Host.Run (7.9f);
		Assert.True (Player.Shows ("hint"));
		Host.Run (0.2f);
		Assert.False (Player.Shows ("hint"));
	}
}
