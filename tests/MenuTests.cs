/*
 * Exercises the menu scenes in build order, splash 0, start menu 1, level selection 2 and loading
 * 3, before gameplay at 4. It covers the splash timing, start menu actions, the persistent music
 * object, the truck shop's browsing, buying and camera, and the loading screen's progress. Actions
 * that only print are checked through the captured console output.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void SplashOpensTheStartMenuAfterFourSeconds ()
	{
		Load ("splash");
		// The splash switches between 3.9 and 4 seconds and turns on ads on the way.
		Host.Run (3.9f);
		Assert.Equal (0, Application.loadedLevel);
		Host.Run (0.1f);
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (QUATENEX.Ads);
	}

	[Fact]
	public void StartMenuGoesToAScenesOpensLinksQuitsAndStoresTheName ()
	{
		Load ("splash");
		Host.Run (4.1f);
		SocailManager menu = Find<SocailManager> ();
		Assert.False (Player.Shows ("loadingPanel"));
		Assert.Contains ("Opening https://example.org", Logged (() => menu.openThisLink ("https://example.org")));
		Assert.Contains ("Quit", Logged (menu.quitGame));
		Assert.Contains ("reward video unavailable", Logged (menu.showRewardVideo));
		Assert.Equal (0, QUATENEX.PLAYER_CASH);
		// getUserName replaces the stored name with the entered one, which is empty here.
		PlayerPrefs.SetString ("playerName", "someone");
		menu.getUserName ();
		Assert.Equal ("", PlayerPrefs.GetString ("playerName"));
		menu.gotoLevel ("levelSelection");
		Assert.True (Player.Shows ("loadingPanel"));
		Host.Step ();
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void OneMusicLivesThroughTheMenusAndIsGoneInGameplay ()
	{
		Load ("startMenu");
		MusicManager music = MusicManager.instance;
		Assert.True (music);
		Load ("levelSelection");
		// Renaming the kept instance lets the check below show that the start menu's own music
		// object was not kept beside it.
		music.gameObject.name = "keptMusic";
		Load ("startMenu");
		Assert.True (music);
		Assert.False (Player.Shows ("music"));
		Load (Scenes.Gameplay);
		Assert.False (music);
	}

	[Fact]
	public void BrowsingWrapsShowsLocksAndTheCameraFliesToTheTruckThenOrbits ()
	{
		Load ("levelSelection");
		vehicleLockManager shop = Find<vehicleLockManager> ();
		// Five trucks wrap both ways: left from 0 goes to the locked index 4 priced 10000, and
		// right from 4 returns to 0.
		shop.moveLeft ();
		Assert.Equal (4, shop.index);
		Assert.Equal ("10000", shop.priceText.text);
		Assert.Equal (0.9f, shop.speedSlider.value, 3);
		Assert.True (Player.Shows ("buyButton") && Player.Shows ("priceHolder") && !Player.Shows ("playButton"));
		shop.moveRight ();
		Assert.Equal (0, shop.index);
		Assert.True (Player.Shows ("playButton") && !Player.Shows ("buyButton") && !Player.Shows ("priceHolder"));

		shop.moveRight ();
		Transform truck = shop.cars [1].CarObject.transform;
		orbitCamera camera = shop.orbitCamera;
		Assert.Same (truck, camera.playerCar);
		// After one second the fly-in has ended six metres behind the truck; one step of Mouse X
		// input then orbits it to negative x at the same six-metre radius.
		Host.Run (1);
		Assert.False (camera.move);
		Assert.Equal (-6, (camera.transform.position - truck.position).z, 3);
		ControlFreak2.CF2Input.SetAxis ("Mouse X", 1);
		Host.Step ();
		ControlFreak2.CF2Input.SetAxis ("Mouse X", 0);
		Vector3 offset = camera.transform.position - truck.position;
		Assert.True (offset.x < 0);
		Assert.Equal (6, offset.magnitude, 3);
	}

	[Fact]
	public void BuyingNeedsTheFullPriceAndLeavesTheRest ()
	{
		// Truck 2 costs 1000: with 999 the out-of-cash panel opens and nothing changes, while
		// exactly 1000 buys it and leaves 0.
		QUATENEX.PLAYER_CASH = 999;
		Load ("levelSelection");
		vehicleLockManager shop = Find<vehicleLockManager> ();
		shop.moveRight ();
		shop.buyVehicle ();
		Assert.True (Player.Shows ("outOfCash") && !Player.Shows ("truckHolder"));
		Assert.Equal (999, QUATENEX.PLAYER_CASH);
		Assert.Equal (0, PlayerPrefs.GetInt ("truck2"));
		shop.backToSelection ();
		Assert.True (!Player.Shows ("outOfCash") && Player.Shows ("truckHolder"));

		QUATENEX.PLAYER_CASH = 1000;
		shop.buyVehicle ();
		Host.Step (2);
		// The shop is looked up again after the two steps so the assertions read the live
		// instance.
		shop = Find<vehicleLockManager> ();
		Assert.Equal ("0", shop.plyerCash.text);
		Assert.Equal (0, PlayerPrefs.GetInt ("PLAYER_CASH"));
		Assert.False (shop.cars [1].isLocked);
	}

	[Fact]
	public void PlayTakesTheChosenTruckIntoTheLevelAndBackReturnsToTheMenu ()
	{
		PlayerPrefs.SetInt ("truck3", 1);
		Load ("levelSelection");
		vehicleLockManager shop = Find<vehicleLockManager> ();
		shop.moveRight ();
		shop.moveRight ();
		// Two moves right select index 2, truck3, unlocked above; play passes through the loading
		// scene, which opens gameplay within half a second.
		shop.playGame ();
		Host.Step ();
		Assert.Equal (3, Application.loadedLevel);
		Host.Run (0.5f);
		Assert.Equal (4, Application.loadedLevel);
		Assert.Equal ("truck3", Player.Truck.name);
		Assert.False (Player.Shows ("truck1"));

		Load ("levelSelection");
		Find<vehicleLockManager> ().backToMain ();
		Host.Step ();
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void LoadingShowsProgressAndAlmostReadyBeforeTheLevelOpens ()
	{
		Load ("loading");
		UnityEngine.UI.Slider slider = Find<LoadingManager> ().loadingSlider;
		float shown = 0;
		// The loop ends when the loading scene is left or after 64 frames; the slider never falls,
		// shows Almost Ready past 0.8, and peaks at 0.9.
		for (int frame = 0; frame < 64 && Application.loadedLevel == 3; frame++) {
			Assert.True (slider.value >= shown);
			shown = slider.value;
			if (shown > 0.8f)
				Assert.Equal ("Almost Ready", Player.Text ("loadingText"));
			Host.Step ();
		}
		Assert.Equal (0.9f, shown, 3);
		Assert.Equal (4, Application.loadedLevel);
	}
}
