/*
 * Follows passengers through a run: boarding at the pickup station, the camera, mass and control
 * hand-off around the gate, the minimap, and drop-off at the drop station against its quota. The
 * shared Board helper leaves three passengers seated with the gate closed; tests then drive to the
 * drop station and time each stage with Host.Run. Passenger counts are read from the
 * totalPassangers text.
 */
using UnityEngine;
using Xunit;

public class PassengerTests : Game
{
	[Fact]
	public void TruckOneThroughTheLoadingScreenCarriesThePassengersToLevelComplete ()
	{
		// Starting from the loading scene plays the default truck at level index 0, so completion
		// pays 1000 and unlocks levelTwo.
		Load ("loading");
		Host.Run (0.5f);
		Find<GameManager> ().readForGame ();
		Host.Run (0.5f);
		Board ();
		destroyy seats = Find<destroyy> ();
		Player.DriveTo (Scenes.DropStop);
		// The last to board leaves first and walks the drop path.
		Assert.Equal (2, seats.sittingPassanger.Count);
		Assert.Null (seats.allPassangers [2].transform.parent);
		// Two seconds after arrival one passenger has left and the first off has reached waypoint
		// 1; all are off by four seconds, and the gate appears between eight and nine seconds.
		Host.Run (2);
		Assert.Equal (1, seats.sittingPassanger.Count);
		Assert.Equal (1, seats.allPassangers [2].GetComponent<passangerController> ().wayPointIndex);
		Host.Run (2);
		Assert.Equal ("0", Player.Text ("totalPassangers"));
		Host.Run (4);
		Assert.False (Player.Shows ("levelCompleteMenu") || Player.Shows ("gateButton"));
		Host.Run (1);
		Assert.True (Player.Shows ("gateButton"));
		Assert.Equal ("Cash Earned 1000", Player.Text ("cashEarned"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("PLAYER_CASH"));
		Assert.Equal (1, PlayerPrefs.GetInt ("levelTwo"));
	}

	[Fact]
	public void AWalkerNamedManBTakesSeatOne ()
	{
		Play ();
		Player.Truck.position = Scenes.PickupStop;
		Host.Step (2);
		destroyy seats = Find<destroyy> ();
		GameObject walker = GameObject.Find ("ManB");
		// Placing the walker on the seat trigger removes it and activates seat one,
		// allPassangers[1], as the only seated passenger.
		walker.transform.position = seats.transform.position;
		Host.Step ();
		Assert.False (walker);
		Assert.True (seats.allPassangers [1].activeSelf);
		Assert.Equal (new[] { seats.allPassangers [1] }, seats.sittingPassanger);
		Assert.Equal ("1", Player.Text ("totalPassangers"));
	}

	[Fact]
	public void StoppingInTheStationBoardsThePassengersThenShowsTheGate ()
	{
		Play ();
		Player.DriveTo (Scenes.PickupStop);
		Transform truck = Player.Truck;
		// Stopping hands the view to the action camera, raises the mass to 5000 and takes control
		// away while the door opens.
		Assert.True (truck.GetComponent<Animator> ().GetBool ("doorOpen"));
		Assert.True (GameObject.Find ("actionCamera").GetComponent<Camera> ().enabled);
		Assert.False (Player.Shows ("rccCamera"));
		Assert.Equal (5000, truck.GetComponent<Rigidbody> ().mass);
		Assert.False (truck.GetComponent<RCC_CarControllerV3> ().canControl);
		passangerManager station = Find<passangerManager> ();
		Assert.All (station.allPassanger, walker => Assert.Equal (anim.walk, walker.GetComponent<passangerController> ().state));
		// The first seat is taken within 128 frames; three seconds later all three sit, the
		// walkers are destroyed and the gate button shows.
		for (int frame = 0; frame < 128 && Player.Text ("totalPassangers") == "0"; frame++)
			Host.Step ();
		Assert.Equal ("1", Player.Text ("totalPassangers"));
		Assert.False (Player.Shows ("gateButton"));
		Host.Run (3);
		Assert.Equal ("3", Player.Text ("totalPassangers"));
		Assert.True (Player.Shows ("gateButton"));
		Assert.All (station.allPassanger, walker => Assert.False (walker));
		Assert.Equal ("seat", Find<destroyy> ().sittingPassanger [0].GetComponent<Animator> ().playedState);
	}

	[Fact]
	public void TheStationIgnoresATruckAtFourKmhOrMoreAndBoardsOnlyOnce ()
	{
		Play ();
		Transform truck = Player.Truck;
		truck.position = Scenes.PickupStop;
		// Twenty small moves keep the truck moving through the station, which must not open the
		// door; after one boarding, leaving and returning does not open it again.
		for (int i = 0; i < 20; i++) {
			truck.position = truck.position + new Vector3 (0.0175f, 0, 0);
			Host.Step ();
		}
		Assert.False (truck.GetComponent<Animator> ().GetBool ("doorOpen"));
		Board ();
		Player.DriveTo (Scenes.PickupStop + new Vector3 (0, 0, -20));
		Player.DriveTo (Scenes.PickupStop);
		Assert.False (truck.GetComponent<Animator> ().GetBool ("doorOpen"));
		Assert.True (truck.GetComponent<RCC_CarControllerV3> ().canControl);
	}

	[Fact]
	public void ClosingTheGateHandsBackTheTruckThenTheCameraAndTheNextDestination ()
	{
		Play ();
		Player.DriveTo (Scenes.PickupStop);
		Host.Run (3);
		Player.PressGate ();
		Transform truck = Player.Truck;
		Animator doors = truck.GetComponent<Animator> ();
		// Closing the gate restores control and the mass of 1500 at once; the main camera and the
		// drop destination follow only after two seconds.
		Assert.True (!doors.GetBool ("doorOpen") && doors.GetBool ("doorClose"));
		Assert.True (truck.GetComponent<RCC_CarControllerV3> ().canControl);
		Assert.Equal (1500, truck.GetComponent<Rigidbody> ().mass);
		Host.Run (1.9f);
		Assert.False (Player.Shows ("rccCamera") || Player.Shows ("dropStation"));
		Host.Run (0.2f);
		Assert.True (Player.Shows ("rccCamera"));
		Assert.False (GameObject.Find ("actionCamera").GetComponent<Camera> ().enabled);
		Assert.True (Player.Shows ("dropStation"));
		Assert.False (Player.Shows ("pickupStationIcon"));
		Assert.True (Player.Shows ("dropStationIcon"));
	}

	[Fact]
	public void MinimapTurnsTheArrowWithTheTruckAndPlacesNearAndFarDestinations ()
	{
		Play ();
		Player.Truck.position = new Vector3 (-20, 0, -10);
		Player.Truck.rotation = Quaternion.Euler (0, 45, 0);
		Host.Step ();
		// 100 m reach the radius of 50: the pickup is 70 m east and 10 m north.
		Vector3 near = GameObject.Find ("pickupStationIcon").transform.position;
		// At half scale the pickup lands at (35, 5), while the drop station, 120 m east and 10 m
		// north, is clamped to radius 50 along that direction; a yaw of 45 turns the arrow's up
		// vector to (0.7071, 0.7071).
		Assert.Equal (35, near.x, 3);
		Assert.Equal (5, near.y, 3);
		Vector3 far = GameObject.Find ("dropStationIcon").transform.position;
		Assert.Equal (50, far.magnitude, 3);
		Assert.Equal (10f / 120, far.y / far.x, 3);
		Vector3 arrow = GameObject.Find ("mapArrow").transform.rotation * new Vector3 (0, 1, 0);
		Assert.Equal (0.7071f, arrow.x, 3);
		Assert.Equal (0.7071f, arrow.y, 3);
	}

	[Fact]
	public void DropOffStopsAtTheStationsQuotaAndShowsTheGateFiveSecondsLater ()
	{
		Play ();
		Board ();
		// With a quota of 2 out of 3 seated, one passenger stays aboard and the gate shows between
		// six and seven seconds after arrival.
		Find<DropPassangers> ().stationPassanger = 2;
		Player.DriveTo (Scenes.DropStop);
		Host.Run (6);
		Assert.Equal ("1", Player.Text ("totalPassangers"));
		Assert.False (Player.Shows ("gateButton"));
		Host.Run (1);
		Assert.True (Player.Shows ("gateButton"));
		Host.Run (6);
		Assert.Equal ("1", Player.Text ("totalPassangers"));
		Assert.False (Player.Shows ("levelCompleteMenu"));
		// The drop station is the last destination: closing the gate there keeps it shown.
		Player.PressGate ();
		Host.Run (2.1f);
		Assert.True (Player.Shows ("rccCamera") && Player.Shows ("dropStation"));
	}

	[Fact]
	public void AQuotaAboveTheSeatedLetsEveryoneOffAndStillShowsTheGate ()
	{
		Play ();
		Board ();
		// A quota of 4, above the 3 seated, empties the truck and still shows the gate.
		Find<DropPassangers> ().stationPassanger = 4;
		Player.DriveTo (Scenes.DropStop);
		Host.Run (9);
		Assert.Equal ("0", Player.Text ("totalPassangers"));
		Assert.True (Player.Shows ("gateButton"));
	}

	[Fact]
	public void AnEmptyTruckAtTheDropStationDoesNothing ()
	{
		Play ();
		// Activating the drop destination without boarding must leave the door shut, control on
		// and pickedUp false.
		GameObject.Find ("allDestination").transform.GetChild (1).gameObject.SetActive (true);
		Player.DriveTo (Scenes.DropStop);
		Host.Run (3);
		Assert.False (Player.Truck.GetComponent<Animator> ().GetBool ("doorOpen"));
		Assert.True (Player.Truck.GetComponent<RCC_CarControllerV3> ().canControl);
		Assert.False (Find<DropPassangers> ().pickedUp);
	}
}
