/*
 * Registers the game's scenes in build order and builds their objects on demand. Index 0 is
 * MainMenu, 1 is BusSelection, 2 is LevelSelection, and Level1 to Level20 are indexes 3 to 22, all
 * built by LevelScene, so every level has the same layout. Each builder creates objects through
 * Make, adds components, and fills the scripts' public fields with the objects it made;
 * Engine.Frame later sends those scripts Awake and Start. Buttons get box colliders so that
 * Physics.Raycast can hit them, and triggers get larger trigger boxes that a Rigidbody can enter.
 */
using UnityEngine;

/// <summary>
/// Builds the game's scenes in build order from placeholder objects (no art), named as the scripts
/// find them. The camera sits at z -10 looking along +z; buttons sit at z 0 (a dialog's at -1), in
/// front of the world, which starts at z 10.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.Register("MainMenu", MenuScene);
		Engine.Register("BusSelection", BusScene);
		Engine.Register("LevelSelection", LevelChoiceScene);
		for (int i = 1; i <= 20; i++) Engine.Register("Level" + i, LevelScene);
	}

	static GameObject Make(string name, float x, float y, float z, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		// The parent is set before localPosition, so the position is relative to the parent. A
		// dialog button at local z -1 therefore sits 1 in front of its dialog.
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		// Deactivation comes last. Engine.Active skips inactive objects, so their scripts get no
		// Awake and their colliders get no hits until they are activated.
		o.SetActive(active);
		return o;
	}

	static GameObject Button(string name, float x, float y, GameObject dialog = null)
	{
		// Raycasts run from the camera along +z and return the nearest box. A dialog button at z
		// -1 is therefore hit before a z 0 button behind it.
		GameObject o = Make(name, x, y, dialog == null ? 0 : -1, dialog);
		o.AddComponent<BoxCollider>();
		return o;
	}

	static GameObject Trigger(string name, float x, float z, bool active)
	{
		GameObject o = Make(name, x, 0, z, null, active);
		BoxCollider c = o.AddComponent<BoxCollider>();
		c.isTrigger = true;
		// With the bus box of 2 by 1 by 4, the half extents add up to 5 in x and 6 in z. The bus
		// overlaps BusStop (z 60) only while its z lies between 54 and 66 and it is within 5 of x
		// 0.
		c.size = new Vector3(8, 4, 8);
		return o;
	}

	static TextMesh Label(string name, GameObject parent)
	{
		return Make(name, 0, 0, 0, parent).AddComponent<TextMesh>();
	}

	static Camera MainCamera()
	{
		// With orthographicSize 5 on a 1280 by 720 screen, the view spans about x -8.9 to 8.9 and
		// y -5 to 5, which holds buttons placed as far out as x ±8.
		GameObject o = Make("Main Camera", 0, 0, -10);
		// Camera.main looks for this tag.
		o.tag = "MainCamera";
		o.AddComponent<Mybutton>();
		return o.AddComponent<Camera>();
	}

	static void MenuScene()
	{
		MainMenu menu = MainCamera().gameObject.AddComponent<MainMenu>();
		menu.btnPlay = Button("Play", 0, 1);
		menu.btnFeedback = Button("Feedback", -4, -2);
		menu.btnMore = Button("More", 0, -2);
		menu.btnExit = Button("Exit", 4, -2);
		// Yes and No are children of this dialog, so they stay inactive, and unclickable, while it
		// is hidden.
		menu.exitDialog = Make("ExitDialog", 0, 0, 0, null, false);
		menu.btnYes = Button("Yes", -2, 0, menu.exitDialog);
		menu.btnNo = Button("No", 2, 0, menu.exitDialog);
		Make("Background", 1, 0, 20).AddComponent<MultiResGameObject>();
		GameObject logo = Make("Logo", 0, 3, 5);
		logo.AddComponent<SpriteRenderer>();
		logo.AddComponent<MultiresolutionObject>();
	}

	static void BusScene()
	{
		MainCamera();
		excavatorselectionscript choice = Make("BusSelection", 0, 0, 0).AddComponent<excavatorselectionscript>();
		// Both choices are placed at the same spot.
		choice.yellow = Make("yellow", 0, 0, 10);
		choice.red = Make("red", 0, 0, 10);
		choice.yellow.AddComponent<rotationexcavator>();
		choice.red.AddComponent<rotationexcavator>();
		choice.buy = Button("buy", 0, -2);
		Button("left", -6, 0);
		Button("right", 6, 0);
		Button("back", -8, 4);
		Button("select", 6, -4);
	}

	static void LevelChoiceScene()
	{
		MainCamera();
		GameObject o = Make("LevelSelection", 0, 0, 0);
		o.AddComponent<AudioSource>();
		LevelSelection choice = o.AddComponent<LevelSelection>();
		choice.bsound = new AudioClip { name = "click" };
		choice.levels = new GameObject[20];
		for (int i = 0; i < 20; i++)
		{
			// Five columns at x -6, -3, 0, 3 and 6, and four rows at y 3, 1, -1 and -3. For
			// example, Level7 (i 6) sits at (-3, 1).
			choice.levels[i] = Button("Level" + (i + 1), -6 + i % 5 * 3, 3 - i / 5 * 2);
			// Physics.Raycast skips disabled colliders, so no level button can be hit until its
			// collider is enabled.
			choice.levels[i].GetComponent<BoxCollider>().enabled = false;
			choice.levels[i].AddComponent<SpriteRenderer>();
		}
		choice.backBtn = Button("back", -8, 4.3f);
		choice.loading = Make("loading", 0, 0, -2, null, false);
		choice.loading.AddComponent<loadingevent>();
	}

	static WheelCollider Wheel(string name, float x, float z, GameObject car)
	{
		// Wheels sit 0.3 below their car's origin.
		return Make(name, x, -0.3f, z, car).AddComponent<WheelCollider>();
	}

	static GameObject[] People(string name, float x, float z)
	{
		GameObject[] people = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// People stand 1 apart along x, starting at the given x.
			people[i] = Make(name + (i + 1), x + i, 0, z);
			people[i].AddComponent<Animation>();
		}
		return people;
	}

	static void LevelScene()
	{
		Camera cam = MainCamera();
		GameObject pause = Button("PauseButton", 8, 4);
		GameObject gas = Button("gas", 8, -4), brake = Button("brake", 6, -4), gare = Button("gare", 4, -4);
		GameObject steering = Button("SteeringWheel", -6, -3);
		steering.transform.localScale = new Vector3(3, 3, 1);
		GameObject score = Make("ScoreLabel", -8, 4, 0), goals = Make("GoalsLabel", -5, 4, 0), time = Make("TimeLabel", 0, 4, 0);
		GameObject pauseDialog = Make("PauseDialog", 0, 0, 0, null, false);
		Button("Resume", -2, 0, pauseDialog);
		Button("Main", 2, 0, pauseDialog);
		GameObject complete = Make("TaskCompleteDialog", 0, 0, 0, null, false);
		Button("Next", -3, -2, complete);
		Button("Restart", 0, -2, complete);
		Button("Main", 3, -2, complete);
		GameObject timesUp = Make("TimesUpDialog", 0, 0, 0, null, false);
		Button("Restart", -2, -2, timesUp);
		Button("Main", 2, -2, timesUp);
		Make("warning", 0, -1, 0).AddComponent<warning>();

		// The road is centred at z 110 and is 200 deep, so it covers z 10 to 210. It is a solid
		// box, not a trigger.
		Make("Road", 0, -1, 110).AddComponent<BoxCollider>().size = new Vector3(200, 1, 200);
		// Only BusStop starts active; BusStopEnd cannot be entered until it is activated.
		GameObject stop = Trigger("BusStop", 0, 60, true), end = Trigger("BusStopEnd", 40, 100, false);

		GameObject bus = Make("Bus", 0, 0, 20);
		bus.tag = "Collider";
		bus.AddComponent<BoxCollider>().size = new Vector3(2, 1, 4);
		// Engine.Frame checks triggers only for colliders whose object has a Rigidbody, so without
		// this the bus would enter no stop.
		bus.AddComponent<Rigidbody>();
		TimeController timer = bus.AddComponent<TimeController>();
		GamePlayScript game = bus.AddComponent<GamePlayScript>();
		CarController car = bus.AddComponent<CarController>();
		car.wheels = new WheelCollider[4];
		for (int i = 0; i < 4; i++)
		{
			// Wheels 1 and 2 are at the front (z 1.5) and wheels 3 and 4 at the rear. Odd-numbered
			// wheels are on the left (x -1.2). Wheels 1 and 2 are the ones steered below.
			WheelCollider w = car.wheels[i] = Wheel("Wheel" + (i + 1), i % 2 == 0 ? -1.2f : 1.2f, i < 2 ? 1.5f : -1.5f, bus);
			// The mesh is a child of the bus, not of the wheel.
			w.gameObject.AddComponent<Susupension>().WheelMesh = Make("WheelMesh" + (i + 1), 0, 0, 0, bus).transform;
			Skidmarks skid = w.gameObject.AddComponent<Skidmarks>();
			skid.wheelcollider = w;
			skid.skidobjects = Make("Skid" + (i + 1), 0, 0, 0, w.gameObject);
			skid.SkidSmokes = Make("Smoke" + (i + 1), 0, 0, 0, w.gameObject);
			skid.brake = new AudioClip { name = "skid" };
		}
		car.gas = gas;
		car.brake = brake;
		car.gare = gare;
		steering.AddComponent<Rotation>().frontWheels = new WheelCollider[] { car.wheels[0], car.wheels[1] };

		GameObject gamePlay = Make("GamePlay", 0, 0, 0);
		gamePlay.tag = "GamePlay";
		selectbus buses = gamePlay.AddComponent<selectbus>();
		// Both models ride along as children of the bus.
		buses.busGreen = Make("busGreen", 0, 0, 0, bus);
		buses.busBlue = Make("busBlue", 0, 0, 0, bus);

		game.BusStop = new GameObject[] { stop, end };
		game.BusStopEnd = end;
		game.LevelLife = new GameObject[0];
		// The door target is 2 to the side of BusStop, and EndStopTarget is 3 to the side of
		// BusStopEnd.
		game.BusTarget = Make("BusDoor", 2, 0, 60);
		game.BusStopTarget = Make("EndStopTarget", 43, 0, 100);
		game.arrowss = Make("Arrow", 0, 2, 0, bus).transform;
		game.parkingTarget = stop.transform;
		game.parkingTarget2 = end.transform;
		game.levelSprite = Make("LevelSprite", 0, 2, 0);
		game.PauseDialog = pauseDialog;
		game.TimesUpDialog = timesUp;
		game.TaskCompleteDialog = complete;
		// Three passengers at x 5 to 7 by the first stop, and three at x 45 to 47 by the end stop.
		game.Passenger = People("Passenger", 5, 60);
		game.EndPassenger = People("EndPassenger", 45, 100);
		game.ScoreLabel = score;
		game.GoalsLabel = goals;
		game.showScore = Label("Score", score);
		game.showGoals = Label("Goals", goals);
		game.TCDialogCash = Label("Cash", complete);
		game.TCDialogPassengers = Label("Passengers", complete);
		// The timer and the game script share the same button objects.
		game.brake = timer.brake = brake;
		game.gare = timer.gare = gare;
		game.gas = timer.gas = gas;
		game.pauseButton = timer.pauseButton = timer.buttonPaused = pause;
		game.Camera = timer.cam = cam;
		timer.timeTM = Label("Time", time);
		timer.TimesUpDialog = timesUp;

		// Traffic: a car behind the bus, on a square of four waypoints of which only the first starts active.
		GameObject traffic = Make("Car", 0, 0, 12);
		// At z 12 the car's box reaches z 14 and the bus's box reaches down to z 18, so they do
		// not overlap at start.
		traffic.AddComponent<BoxCollider>().size = new Vector3(2, 1, 4);
		traffic.AddComponent<Rigidbody>().mass = 1000;
		waypoints route = traffic.AddComponent<waypoints>();
		route.target = new Transform[4];
		route.wheelCollders = new Transform[4];
		route.tyres = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			// Corners are (0, 40), (-20, 40), (-20, 12) and (0, 12). The last is where the car
			// starts, but it is inactive, so the car enters no waypoint at the first frame.
			route.target[i] = Trigger("Waypoint" + (i + 1), i == 1 || i == 2 ? -20 : 0, i < 2 ? 40 : 12, i == 0).transform;
			route.wheelCollders[i] = Wheel("CarWheel" + (i + 1), i % 2 == 0 ? -1.2f : 1.2f, i < 2 ? 1.5f : -1.5f, traffic).transform;
			// Tyres are children of the wheel objects.
			route.tyres[i] = Make("Tyre" + (i + 1), 0, 0, 0, route.wheelCollders[i].gameObject).transform;
		}
	}
}
