// The host's part of the start: builds the game's five scenes in code, as the editor's scenes
// would hold them, with blank placeholders for art, and registers them in build order.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Loading hands this same name to LoadingManager, so the gameplay scene it loads is the one
	/// registered here.
	/// </summary>
	public const string Gameplay = "gameplay";
	public static readonly Vector3 PickupStop = new Vector3 (50, 0, 0);
	public static readonly Vector3 DropStop = new Vector3 (100, 0, 0);
	/// <summary>
	/// The point is 10 units off the line z = 0, where both stops and every spawn point lie. The
	/// truck's box is 2 deep and the pedestrian's is 0.5, and Host needs 2 × 10 &lt; 2 + 0.5 on z
	/// for an overlap, so a straight drive along that line never touches it.
	/// </summary>
	public static readonly Vector3 PedestrianAt = new Vector3 (75, 0, 10);

	/// <summary>
	/// Registration order is the build index: splash 0, startMenu 1, levelSelection 2, loading 3,
	/// gameplay 4. These are the numbers that Application.loadedLevel prints.
	/// </summary>
	public static void Register ()
	{
		Host.Register ("splash", Splash);
		Host.Register ("startMenu", StartMenu);
		Host.Register ("levelSelection", LevelSelection);
		Host.Register ("loading", Loading);
		Host.Register (Gameplay, Level);
	}

	/// <summary>
	/// The parent is set before the position, so at is a world position that the Transform setter
	/// converts to local. Host holds back Awake while a scene is built, so SetActive wakes nothing
	/// here; each script wakes after the builder has filled its fields.
	/// </summary>
	static GameObject Make (string name, Transform parent = null, Vector3 at = default, bool active = true)
	{
		GameObject g = new GameObject (name);
		g.transform.parent = parent;
		g.transform.position = at;
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// The new object is always active. Make's inactive option is not passed through.
	/// </summary>
	static T Add<T> (string name, Transform parent = null, Vector3 at = default) where T : Component, new ()
	{
		return Make (name, parent, at).AddComponent<T> ();
	}

	/// <summary>
	/// This is a bare Text on a plain Transform; nothing sizes or places it.
	/// </summary>
	static Text Label (string name, Transform parent = null) => Add<Text> (name, parent);

	/// <summary>
	/// A UI element: a RectTransform with a blank image.
	/// </summary>
	static GameObject UI (string name, Transform parent)
	{
		GameObject g = new GameObject (name);
		g.AddComponent<RectTransform> ();
		g.transform.parent = parent;
		g.AddComponent<Image> ();
		return g;
	}

	/// <summary>
	/// A trigger box gets OnTriggerEnter and then OnTriggerStay from Host. A pair of solid boxes
	/// gets one OnCollisionEnter.
	/// </summary>
	static T Box<T> (string name, Transform parent, Vector3 at, Vector3 size, bool trigger, string tag = "Untagged") where T : Component, new ()
	{
		T script = Add<T> (name, parent, at);
		BoxCollider box = script.gameObject.AddComponent<BoxCollider> ();
		box.size = size;
		box.isTrigger = trigger;
		script.gameObject.tag = tag;
		return script;
	}

	static void Splash ()
	{
		Add<SplashManager> ("splash");
		// Its Awake sets QUATENEX.Ads and marks the object kept, so Host's later scene loads skip
		// it and Program can still read Ads.
		Add<QUATENEX> ("QUATENEX");
	}

	static void StartMenu ()
	{
		// Program checks for this panel by name after gotoLevel, which needs it active and found
		// by GameObject.Find.
		Add<SocailManager> ("socialManager").loading = Make ("loadingPanel");
		Add<MusicManager> ("music");
	}

	static void LevelSelection ()
	{
		vehicleLockManager shop = Add<vehicleLockManager> ("vehicleLockManager");
		shop.truckHolder = Make ("truckHolder");
		// Truck 1 is free. The stats below give truck i (zero-based) speed 50 + 10i, power 40 +
		// 12i and handling 70 − 5i; truck 5, for example, is 90/88/50.
		int[] prices = { 0, 1000, 3000, 6000, 10000 };
		// The display trucks stand 10 units apart on x under truckHolder, in the same order as the
		// prices.
		shop.cars = prices.Select ((price, i) => new Vehicle {
			CarObject = Make ("truck" + (i + 1), shop.truckHolder.transform, new Vector3 (i * 10, 0, 0)),
			Name = "truck" + (i + 1), price = price, speed = 50 + i * 10, power = 40 + i * 12, handeling = 70 - i * 5
		}).ToArray ();
		shop.outOfCash = Make ("outOfCash");
		shop.plyerCash = Label ("playerCash");
		shop.buyBTN = Make ("buyButton");
		shop.playBTN = Make ("playButton");
		shop.priceTextHolder = Make ("priceHolder");
		shop.priceText = Label ("price", shop.priceTextHolder.transform);
		shop.speedSlider = Add<Slider> ("speedSlider");
		shop.powerSlider = Add<Slider> ("powerSlider");
		shop.handlingSlider = Add<Slider> ("handlingSlider");
		shop.levelName = "loading";
		orbitCamera camera = Add<orbitCamera> ("orbitCamera", null, new Vector3 (0, 3, -8));
		// The camera gets the trucks in shop order and reads the selection through the shop
		// itself, so both use one index.
		camera.bus = shop.cars.Select (car => car.CarObject).ToArray ();
		camera.index = shop;
		camera.moveSpeed = 5;
		shop.orbitCamera = camera;
	}

	static void Loading ()
	{
		LoadingManager loading = Add<LoadingManager> ("loadingManager");
		loading.LevelName = Gameplay;
		loading.loadingText = Label ("loadingText");
		loading.loadingSlider = Add<Slider> ("loadingSlider");
	}

	static void Level ()
	{
		// Each table has ten entries, one for each level 0–9. Level i gets 120 + 30i seconds and
		// 100(i + 1) points; the tenth level, for example, gets 390 s and 1000 points.
		QuateNex levels = new QuateNex {
			name = "levels",
			levelTimes = Enumerable.Range (0, 10).Select (i => 120 + 30 * i).ToArray (),
			levelObjectives = Enumerable.Range (0, 10).Select (i => "Level " + (i + 1) + ": carry the passengers from the pickup station to the drop station").ToArray (),
			levelPoints = Enumerable.Range (0, 10).Select (i => 100 * (i + 1)).ToArray ()
		};

		GameManager game = Add<GameManager> ("gameManager");
		game.QuateNex = levels;
		game.mAudioSource = game.gameObject.AddComponent<AudioSource> ();
		game.bgMusic = new AudioClip { name = "bgMusic" };
		game.levelCompleteSound = new AudioClip { name = "levelCompleteSound" };
		game.pauseMenu = Make ("pauseMenu");
		game.levelFailedMenu = Make ("levelFailedMenu");
		game.timesUp = Make ("timesUp");
		// This panel is built inactive, so GameObject.Find, which searches only active objects,
		// misses it until it is shown.
		game.loading = Make ("loadingPanel", null, default, false);
		game.objectiveMenu = Make ("objectiveMenu");
		game.objText = Label ("objective", game.objectiveMenu.transform);
		game.levelTimeText = Label ("levelTime", game.objectiveMenu.transform);
		game.levelPointText = Label ("levelPoints", game.objectiveMenu.transform);
		game.levelCompleteMenu = Make ("levelCompleteMenu");
		game.cashEarn = Label ("cashEarned", game.levelCompleteMenu.transform);
		game.nextLevelBtn = Make ("nextLevelButton", game.levelCompleteMenu.transform);
		game.congoText = Make ("congratulation", game.levelCompleteMenu.transform);

		TimeManager timer = Add<TimeManager> ("timeManager");
		timer.QuateNex = levels;
		timer.mGameManager = game;
		timer.timeText = Label ("time");
		game.mTimeManager = timer;

		GameObject rccCamera = Add<RCC_Camera> ("rccCamera").gameObject;
		GameObject actionCamera = Make ("actionCamera");
		// Both start disabled; Program reads the camera's enabled flag at the pickup stop to see
		// whether the action view took over.
		actionCamera.AddComponent<Camera> ().enabled = false;
		actionCamera.AddComponent<AudioListener> ().enabled = false;
		// No script gets this label; it is found by its name.
		Label ("totalPassangers");
		findGateClose gateButton = Add<findGateClose> ("gateButton");
		// The button stays hidden until a station script turns it on. Both stations get it below.
		gateButton.gameObject.SetActive (false);

		// Destinations in the order they are reached; only the first is shown at the start.
		GameObject allDestination = Make ("allDestination");
		// Each station is a 10×4×10 trigger centred on its stop. A truck stopped exactly there
		// overlaps it, since every offset is 0.
		passangerManager pickup = Box<passangerManager> ("pickupStation", allDestination.transform, PickupStop, new Vector3 (10, 4, 10), true);
		pickup.gateButton = gateButton.gameObject;
		DropPassangers drop = Box<DropPassangers> ("dropStation", allDestination.transform, DropStop, new Vector3 (10, 4, 10), true);
		// This is three, the same as the walkers placed at the pickup below.
		drop.stationPassanger = 3;
		drop.gateButton = gateButton.gameObject;
		drop.gameObject.SetActive (false);

		// The walkers go to the first waypoint, then into the truck's door at the pickup stop.
		GameObject pickupPath = Make ("pickupPath");
		nextPoint turn = Box<nextPoint> ("pickupPoint0", pickupPath.transform, PickupStop + new Vector3 (0, 0, 4), new Vector3 (1, 2, 1), true);
		turn.tag = "passanger";
		// This point is at (50, 0, 1.5). The truck at PickupStop faces +x, so its door's local
		// (−1.5, 0, 0) lands here.
		Make ("pickupPoint1", pickupPath.transform, PickupStop + new Vector3 (0, 0, 1.5f));
		// The three walkers start at (52, 0, 6), (54, 0, 6) and (56, 0, 6), 2 units apart.
		pickup.allPassanger = new[] { name.ManA, name.ManB, name.ManC }.Select ((who, i) =>
			Passenger (who, "passanger", "pickupPath", null, PickupStop + new Vector3 (2 + 2 * i, 0, 6)).gameObject).ToArray ();
		GameObject dropPath = Make ("dropPath");
		nextPointForDrop away = Box<nextPointForDrop> ("dropPoint0", dropPath.transform, DropStop + new Vector3 (0, 0, 4), new Vector3 (1, 2, 1), true);
		away.tag = "dropPassanger";
		// This point is 8 units in front of the drop stop, so the walkers leaving the truck head
		// away from it.
		Make ("dropPoint1", dropPath.transform, DropStop + new Vector3 (0, 0, 8));

		MapCanvasController miniMap = Add<MapCanvasController> ("miniMap");
		miniMap.innerMap = UI ("innerMap", miniMap.transform).AddComponent<InnerMap> ();
		miniMap.mapArrow = UI ("mapArrow", miniMap.transform).AddComponent<MapArrow> ();
		miniMap.markerGroup = UI ("markerGroup", miniMap.transform).AddComponent<MarkerGroup> ();
		// Each icon is named after its station, as in "pickupStationIcon", which Program looks
		// for. MapMarker removes the icon when its station is destroyed.
		miniMap.markers = new Component[] { pickup, drop }.Select (station => {
			MapMarker marker = station.gameObject.AddComponent<MapMarker> ();
			marker.markerImage = UI (station.name + "Icon", miniMap.markerGroup.transform).GetComponent<Image> ();
			return marker;
		}).ToArray ();

		GameObject playerHolder = Make ("playerHolder");
		// Each truck returns inactive, and the switcher gets all five in order as p1–p5.
		GameObject[] trucks = Enumerable.Range (1, 5).Select (i => Truck ("truck" + i, playerHolder.transform, rccCamera)).ToArray ();
		TruckSwitchManager switcher = Add<TruckSwitchManager> ("truckSwitchManager");
		switcher.CarCam = rccCamera;
		switcher.miniMap = miniMap;
		switcher.findGate = gateButton;
		switcher.p1 = trucks [0];
		switcher.p2 = trucks [1];
		switcher.p3 = trucks [2];
		switcher.p4 = trucks [3];
		switcher.p5 = trucks [4];

		PlayerPositionManager positions = Add<PlayerPositionManager> ("playerPositionManager");
		positions.mGameManager = game;
		positions.playerHolder = playerHolder;
		positions.blockOut = Make ("blockOut", null, default, false);
		// The spawn point for level i is at (−10i, 0, 0). Its yaw of 90° turns forward from +z to
		// +x, towards the stops; level 3's spawn, for example, is at (−30, 0, 0), 80 units from
		// the pickup.
		positions.playerPositions = Enumerable.Range (0, 10).Select (i => Make ("spawnPoint" + i, null, new Vector3 (-10 * i, 0, 0))).ToArray ();
		foreach (GameObject spawn in positions.playerPositions)
			spawn.transform.rotation = Quaternion.Euler (0, 90, 0);
		positions.levelItems = Enumerable.Range (0, 10).Select (i => Make ("levelItems" + i)).ToArray ();
		game.mPlayerPosManager = positions;

		controllerManger controls = Add<controllerManger> ("controlsButton");
		controls.thisImage = controls.gameObject.AddComponent<Image> ();
		controls.btn = new[] { "buttons", "wheel", "tilt" }.Select (mode => new Sprite { name = mode }).ToArray ();
		engineONoff engine = Add<engineONoff> ("engineButton");
		engine.on = "ON";
		engine.off = "OFF";
		engine.btnText = Label ("engineText", engine.transform);

		collisions pedestrian = Box<collisions> ("pedestrian", null, PedestrianAt, new Vector3 (0.5f, 2, 0.5f), false);
		// The ragdoll hangs under an inactive holder, so it is never live: Find, FindObjectOfType
		// and Host's frames all skip it.
		pedestrian.ragdoll = Make ("ragdoll", Make ("prefabs", null, default, false).transform);
		Add<nowHIde> ("hint");
	}

	/// <summary>
	/// A truck of the player: door animator, car controller, a wheel with its suspension part, and
	/// the boarding trigger at its door holding the fifteen seated passengers, one per name.
	/// </summary>
	static GameObject Truck (string truckName, Transform holder, GameObject rccCamera)
	{
		// The truck is a solid 5×2×2 box tagged "Player" that overlaps the station triggers. At
		// build time it sits unrotated at the holder's origin, so world offsets given to its
		// children equal their local ones.
		GameObject truck = Box<gateClose> (truckName, holder, default, new Vector3 (5, 2, 2), false, "Player").gameObject;
		// Program prints this mass at the pickup stop.
		truck.AddComponent<Rigidbody> ().mass = 1500;
		gateClose gate = truck.GetComponent<gateClose> ();
		gate.thisAnimator = truck.AddComponent<Animator> ();
		gate.RccController = truck.AddComponent<RCC_CarControllerV3> ();
		gate.rccCamera = rccCamera;
		GameObject wheel = Make ("wheel", truck.transform, new Vector3 (2, -0.5f, 1));
		Add<CymeVoeSuspension> ("suspension", truck.transform, new Vector3 (2, 0, 1)).wheel = wheel;
		// With the truck facing +x, local -x is the door side towards +z.
		destroyy door = Box<destroyy> ("door", truck.transform, new Vector3 (-1.5f, 0, 0), new Vector3 (2, 2, 2), true);
		door.sittingPassanger = new System.Collections.Generic.List<GameObject> ();
		// Fifteen consecutive enum values from name.ManA, one walker each, all placed on the door
		// and tagged and routed for the drop path.
		door.allPassangers = Enumerable.Range ((int)name.ManA, 15).Select (who =>
			Passenger ((name)who, "dropPassanger", "dropPath", door.transform, door.transform.position).gameObject).ToArray ();
		foreach (GameObject seated in door.allPassangers) {
			// Each seated walker is inactive until the drop releases it.
			seated.GetComponent<passangerController> ().state = anim.seat;
			seated.SetActive (false);
		}
		// Deactivating the root keeps every child inactive in the hierarchy, so no script in the
		// truck wakes or runs until the truck is activated.
		truck.SetActive (false);
		return truck;
	}

	static passangerController Passenger (name who, string tag, string path, Transform parent, Vector3 at)
	{
		passangerController walker = Box<passangerController> (who.ToString (), parent, at, new Vector3 (0.5f, 2, 0.5f), false, tag);
		walker.Name = who;
		walker.state = anim.idle;
		walker.thisAnimator = walker.gameObject.AddComponent<Animator> ();
		walker.whichWayPoint = path;
		// Two empty slots, one for each of the two points in each path built above.
		walker.wayPoint = new Transform[2];
		walker.direction = new Vector3 (0, 0, 1);
		walker.speed = 0.1f;
		return walker;
	}
}
