/*
 * Builds the objects of each scene under the names its scripts look up, with the inspector values
 * filled in. Play.Begin installs Build as Host.build. Host.Settle calls it after dropping every
 * object whose root is not kept, then sends Awake, Main and Start to the scripts not yet started.
 * Every object comes from Add, which makes a fresh GameObject holding one component of the asked
 * type. Any scene name not listed builds the race, so game1 and the other level names share one
 * layout.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each scene's objects, under the names that the scripts look up, with the values an inspector
/// would give them. The sprites and clips are blank placeholders named after what they show.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Index i here matches index i of the garage's price and stat arrays and of
	/// ControlGame.masinile, so both scenes depend on this one order.
	/// </summary>
	static readonly string[] vehicles = { "Pickup", "Van", "Jeep", "Coupe", "Roadster" };

	public static void Build(string scene) {
		switch (scene) {
			case "terms": Terms(); break;
			case "menu": Menu(); break;
			case "garage": Garage(); break;
			// Here the six lockers are roots, while the garage builds controlLevels and its
			// lockers under LevelsPanel.
			case "levels": Add<controlLevels>("controlLevels").lockers = Lockers(null); break;
			case "gameOver": GameOver(); break;
			default: Game(); break;
		}
	}

	static void Terms() {
		Add<Image>("Canvas");
		controlTerms terms = Add<controlTerms>("controlTerms");
		terms.landscape = new Sprite { name = "terms landscape" };
		terms.portrait = new Sprite { name = "terms portrait" };
	}

	static void Menu() {
		Add<controlStart>("controlStart");
		Buttons buttons = Add<Buttons>("Buttons");
		buttons.gameObject.AddComponent<AudioSource>();
		buttons.clickSound = new AudioClip { name = "click" };
		// The loading panel and its text start hidden.
		Add<Image>("LoadingPanel").enabled = false;
		Text loading = Add<Text>("Loading...");
		loading.text = "Loading...";
		loading.enabled = false;
		// Kept across loads, so made once.
		if (GameObject.Find("ExitCanvas") != null)
			return;
		// The five parts are children of ExitCanvas. Settle keeps an object whenever its root is
		// kept, so they go with ExitCanvas if it is kept.
		ExitScript exit = Add<ExitScript>("ExitCanvas");
		foreach (string part in new[] { "ExitPanel", "ContinueExit", "MoreGamesExit", "QuitExit", "newGameExit" })
			Add<Image>(part, exit.transform).enabled = false;
		sageata arrow = Add<sageata>("sageata");
		arrow.appId = "com.example.racer";
		// SageataImage sits two levels below sageata, under SageataBackground.
		Add<Image>("SageataImage", Add<Image>("SageataBackground", arrow.transform).transform);
		Add<DontDestroy>("DontDestroy");
	}

	static void Garage() {
		controlGaraj garage = Add<controlGaraj>("controlGaraj");
		garage.bikes = vehicles.Select(v => new Sprite { name = v }).ToArray();
		garage.bikeNames = vehicles;
		// With 10000 starting cash, buying the Pickup leaves 6000, as GarageTests checks.
		garage.bikesPrices = new[] { 4000, 7500, 9500, 14000, 25000 };
		garage.acceleration = new[] { 20, 30, 40, 50, 60 };
		garage.brake = new[] { 30, 40, 50, 60, 70 };
		garage.handling = new[] { 40, 50, 60, 70, 80 };
		garage.fullSquare = new Sprite { name = "full square" };
		garage.emptySquare = new Sprite { name = "empty square" };
		garage.clickSound = new AudioClip { name = "click" };
		Transform info = Add<Image>("BikeInfo").transform;
		Add<Text>("BikeName", info);
		Add<Text>("BikePrice", info);
		Add<Text>("CurrentCash", Add<Image>("AccountData").transform);
		foreach (string image in new[] { "BikeImage", "Indicator1", "Indicator2", "Indicator3", "Buy", "Done", "Next", "Previous", "Back" })
			Add<Image>(image);
		// Back starts hidden and is shown with the levels panel.
		GameObject.Find("Back").GetComponent<Image>().enabled = false;
		Transform popup = Add<Image>("PopupPanel").transform;
		popup.GetComponent<Image>().enabled = false;
		Add<Text>("PopupMessage", popup).enabled = false;
		// The names join the stat and square numbers: stat 2, square 3 gives "square23", and stat
		// 1, square 10 gives "square110".
		for (int stat = 1; stat <= 3; stat++)
			for (int square = 1; square <= 10; square++)
				Add<Image>("square" + stat + square);
		Transform levelsPanel = Add<Image>("LevelsPanel").transform;
		// Under LevelsPanel, the lockers' Images are shown or hidden with the panel whenever
		// controlGaraj.HandleGroups walks its children.
		Add<controlLevels>("controlLevels", levelsPanel).lockers = Lockers(levelsPanel);
	}

	static GameObject[] Lockers(Transform parent) {
		// Names locker1 to locker6, one for each level.
		return Enumerable.Range(1, 6).Select(level => Add<Image>("locker" + level, parent).gameObject).ToArray();
	}

	static void Game() {
		// A bare object carrying only its Transform. The bike, the camera and the trailers are its
		// children, so their positions follow it.
		Transform moto = new GameObject("moto").transform;
		MotoScript rider = Add<MotoScript>("bike", moto);
		rider.gameObject.tag = "moto";
		rider.gameObject.AddComponent<Collider>();
		// At 15 along x from moto, which starts at the origin.
		rider.transform.localPosition = new Vector3(15, 0, 0);
		rider.crashSound = new AudioClip { name = "crash" };
		rider.hornSound = new AudioClip { name = "horn" };
		rider.collectSound = new AudioClip { name = "collect" };
		rider.coneHit = new AudioClip { name = "cone hit" };
		Add<Transform>("Main Camera", moto);
		ControlGame control = Add<ControlGame>("!control");
		control.gameObject.AddComponent<AudioSource>();
		// The vehicles wait out of sight until ControlGame puts the bought one in place.
		control.masinile = vehicles.Select(v => Add<Renderer>(v, rider.transform).gameObject).ToArray();
		foreach (GameObject vehicle in control.masinile)
			vehicle.transform.localPosition = new Vector3(0, 0, 1000);
		for (int trailer = 1; trailer <= 4; trailer++)
			Add<Renderer>("remorca" + trailer, moto);
		foreach (string image in new[] { "acceleratie", "frana", "DisplayPanel", "Sphere", "Star", "GameOverPanel" })
			Add<Image>(image);
		GameObject.Find("GameOverPanel").GetComponent<Image>().enabled = false;
		foreach (string text in new[] { "speedValue", "accelerometru", "Distance", "SphereTimeValue", "StarTimeValue", "HealthValue" })
			Add<Text>(text);
		// Only DollarValue starts at "0"; the other texts start empty.
		Add<Text>("DollarValue").text = "0";
		foreach (string pickup in new[] { "Collect", "DollarCollect", "StarCollect", "SphereCollect" }) {
			Collider collider = Add<Collider>(pickup);
			collider.gameObject.tag = "collect";
			// All four pickups start at (13, 0, 60).
			collider.transform.position = new Vector3(13, 0, 60);
			// Every pickup but the plain "Collect" also gets a sphere script.
			if (pickup != "Collect")
				collider.gameObject.AddComponent<sphere>();
		}
		// Each car is tagged crash, with its own Renderer and Collider, and has a child collider
		// tagged traffic. Blink reaches the car's renderer through GetComponentsInChildren.
		foreach (string car in new[] { "GTR", "hummer", "hummerHX", "lambo", "mclaren", "ferrari", "bmw", "chevy" }) {
			traficControl traffic = Add<traficControl>(car);
			traffic.gameObject.tag = "crash";
			traffic.gameObject.AddComponent<Renderer>();
			traffic.gameObject.AddComponent<Collider>();
			Add<Collider>(car + "Trigger", traffic.transform).gameObject.tag = "traffic";
		}
		Collider cone = Add<Collider>("trafficCone");
		cone.gameObject.tag = "crash";
		// The cone is tagged crash like the cars and is placed at (21, 0, 300).
		cone.transform.position = new Vector3(21, 0, 300);
		Add<overTraffic>("overTraffic");
		for (int segment = 0; segment < 3; segment++) {
			road part = Add<road>("road" + segment);
			// Segments start at z 0, 100 and 200, so pozitiaCatSeMuta, 300, equals the three
			// segments' total length.
			part.transform.position = new Vector3(0, 0, segment * 100);
			part.pozitiaLaCareSeMuta = 100;
			part.pozitiaCatSeMuta = 300;
		}
	}

	static void GameOver() {
		// Sprites map1 to map6, one per level.
		Add<controlGameOver>("controlGameOver").mapImages = Enumerable.Range(1, 6).Select(level => new Sprite { name = "map" + level }).ToArray();
		foreach (string text in new[] { "crashText", "roadLength", "cash", "bestDistance" })
			Add<Text>(text);
		Add<Image>("map");
	}

	/// <summary>
	/// The object is a root when parent is null.
	/// </summary>
	static T Add<T>(string name, Transform parent = null) where T : Component {
		GameObject made = new GameObject(name);
		made.transform.parent = parent;
		// The GameObject constructor already adds a Transform, so Add<Transform>, as used for
		// "Main Camera", returns that one instead of adding a second. The same holds for any
		// component already added by RequireComponent.
		return made.GetComponent<T>() ?? made.AddComponent<T>();
	}
}
