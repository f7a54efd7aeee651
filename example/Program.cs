// The start: builds the scenes and plays one level as a player would, printing what the screen
// shows at each step. Usage: dotnet run --project example [level 0-9]
using UnityEngine;

// Levels are zero-based, so argument 3 plays what the screen calls level 4. A non-number makes
// int.Parse throw before any scene is built.
int level = args.Length > 0 ? int.Parse (args [0]) : 0;
Scenes.Register ();
// This is a static field, so the value set here outlasts the scene loads that follow.
PlayerPositionManager.currentLevel = level;

// LoadLevel only marks the scene as pending. Host builds it at the end of the next frame, which is
// why the Step below must run before the scene is read.
Application.LoadLevel ("splash");
Host.Step ();
Say ($"splash: scene {Application.loadedLevel}, ads object up: {(bool)QUATENEX.Ads}");
// 4.1 s is 263 frames of 1/64 s, about 4.11 s, so a four-second wait has ended by the time it
// returns.
Host.Run (4.1f);
Say ($"after 4 s, start menu: scene {Application.loadedLevel}, music playing: {(bool)MusicManager.instance}");
Object.FindObjectOfType<SocailManager> ().gotoLevel ("levelSelection");
Say ($"play pressed: loading panel shown: {Player.Shows ("loadingPanel")}");
Host.Step (2);

vehicleLockManager shop = Object.FindObjectOfType<vehicleLockManager> ();
Say ("truck selection: " + Selection (shop));
shop.moveRight ();
Say ("browse right: " + Selection (shop));
// PlayerPrefs starts empty in each process, so the saved cash is 0 against the 1000 that
// Scenes.LevelSelection sets as the second truck's price.
shop.buyVehicle ();
Say ($"buy refused: out of cash panel shown: {Player.Shows ("outOfCash")}, trucks shown: {Player.Shows ("truckHolder")}");
shop.backToSelection ();
shop.moveLeft ();
Host.Run (1);
Say ($"back, browse left: {Selection (shop)}; camera orbits it at {shop.orbitCamera.transform.position}");
shop.playGame ();
Host.Step (2);

// Host raises the async load's progress by 0.3 a frame, to 0.3, 0.6 and then the 0.9 cap. The loop
// below steps single frames until the label shows its last text.
Say ($"loading screen: scene {Application.loadedLevel}, progress {Slider ("loadingSlider")}");
while (Player.Text ("loadingText") != "Almost Ready")
	Host.Step ();
Say ($"loading screen: progress {Slider ("loadingSlider")}, \"{Player.Text ("loadingText")}\"");
Host.Step (2);

GameManager game = Object.FindObjectOfType<GameManager> ();
Say ($"level {level + 1} (scene {Application.loadedLevel}): objective \"{Player.Text ("objective")}\", time {Player.Text ("levelTime")} s, points {Player.Text ("levelPoints")}; game held: {Time.timeScale == 0}");
game.readForGame ();
Host.Run (0.5f);
Say ($"ready: {Player.Truck.name} at {Player.Truck.position}, timer {Player.Text ("time")}, music playing: {game.mAudioSource.isPlaying}");

// DriveTo moves 0.5 units per 1/64 s frame, or 32 units a second, which the stub controller
// reports as 32 × 3.6 = 115.2 km/h.
Player.DriveTo (Scenes.PickupStop);
Animator doors = Player.Truck.GetComponent<Animator> ();
Say ($"stopped in the pickup station: doors open: {doors.GetBool ("doorOpen")}, action camera: {GameObject.Find ("actionCamera").GetComponent<Camera> ().enabled}, driving camera: {Player.Shows ("rccCamera")}, truck mass {Player.Truck.GetComponent<Rigidbody> ().mass}");
Host.Run (3);
Say ($"passengers seated: {Player.Text ("totalPassangers")}, gate button shown: {Player.Shows ("gateButton")}");
Player.PressGate ();
Host.Run (2.1f);
Say ($"gate closed: doors closed: {doors.GetBool ("doorClose")}, driving camera: {Player.Shows ("rccCamera")}, drop station shown: {Player.Shows ("dropStation")}, pickup on the map: {Player.Shows ("pickupStationIcon")}");

Player.DriveTo (Scenes.DropStop);
Say ($"stopped in the drop station: doors open: {doors.GetBool ("doorOpen")}, seated: {Player.Text ("totalPassangers")}");
Host.Run (4.1f);
Say ($"passengers off, one every 2 s: seated {Player.Text ("totalPassangers")}");
Host.Run (5.5f);
Say ($"level complete: menu shown: {Player.Shows ("levelCompleteMenu")}, \"{Player.Text ("cashEarned")}\", saved cash {PlayerPrefs.GetInt ("PLAYER_CASH")}, next level button: {Player.Shows ("nextLevelButton")}, congratulation: {Player.Shows ("congratulation")}");
// Level 9 is the last of the ten entries that Scenes.Level builds, so there is no next level to
// play.
if (level == 9)
	return;

game.nextLevel ();
Host.Step (2);
shop = Object.FindObjectOfType<vehicleLockManager> ();
Say ($"next level: truck selection for level {PlayerPositionManager.currentLevel + 1}: {Selection (shop)}");
shop.moveRight ();
shop.buyVehicle ();
Host.Step (2);
shop = Object.FindObjectOfType<vehicleLockManager> ();
shop.moveRight ();
Say ($"bought the second truck, screen reloaded: {Selection (shop)}");

static void Say (string line) => System.Console.WriteLine (line);

// The local function's own name, Slider, hides the UI type inside its body, so the type is named
// in full.
static float Slider (string name) => GameObject.Find (name).GetComponent<UnityEngine.UI.Slider> ().value;

// The camera note appears only when the orbit camera's playerCar is the selected truck's own
// transform, which is a reference comparison, not a position comparison.
static string Selection (vehicleLockManager shop) =>
	$"cash {shop.plyerCash.text}, truck {shop.index + 1} of {shop.cars.Length}, price {shop.priceText.text}, speed/power/handling {shop.speedSlider.value:0.00}/{shop.powerSlider.value:0.00}/{shop.handlingSlider.value:0.00}, " +
	(shop.playBTN.activeSelf ? "play button" : "buy button with price") + (shop.orbitCamera.playerCar == shop.cars [shop.index].CarObject.transform ? ", camera on it" : "");
