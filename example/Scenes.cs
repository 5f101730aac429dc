// The host's part: each scene's objects, made in code as the scene files would hold them (no art).
using System.Linq;
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// Each builder runs inside Engine.Load, which holds back Awake until every object exists; the
	/// name test maps to the driving scene.
	/// </summary>
	public static void Register() {
		Engine.Scenes["initialise"] = () => Add<initialise>(Make("initialise"));
		// The main menu also gets a StartAppBackPlugin on the same object as maingui.
		Engine.Scenes["mainmenu"] = () => Menu<maingui>("mainmenu").gameObject.AddComponent<StartAppBackPlugin>();
		Engine.Scenes["shop"] = () => Menu<shopGUI>("shop");
		Engine.Scenes["garage"] = Garage;
		Engine.Scenes["levelselection"] = LevelSelection;
		Engine.Scenes["test"] = Drive;
	}

	/// <summary>
	/// The object joins Engine.Objects as it is made. The parent is set before SetActive, so
	/// activeInHierarchy already counts an inactive parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true) {
		var o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	/// <summary>Adds the component and gives each public GUIStyle field a style named after it.</summary>
	static T Add<T>(GameObject o) where T : Component, new() {
		// GUI calls record the style's name, so a button drawn with a field named back is found by
		// click back and by the tests' Drawn.
		var c = o.AddComponent<T>();
		foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(GUIStyle)))
			f.SetValue(c, new GUIStyle { name = f.Name });
		return c;
	}

	static T Menu<T>(string name) where T : MonoBehaviour, new() {
		var o = Make(name);
		// The scene's own object carries the music source, which the tests reach by the scene's
		// name.
		o.AddComponent<AudioSource>();
		return Add<T>(o);
	}

	static void Garage() {
		var garage = Menu<garageGUI>("garage");
		garage.cars = new GameObject[15];
		for (int i = 0; i < 15; i++) {
			// Only holder0 starts active, so car0 shows; each car is a child of its holder and
			// hides with it.
			var holder = garage.cars[i] = Make("holder" + i, null, i == 0);
			var car = Make("car" + i, holder);
			// car0 starts at x 0, car14 at -15 and the rest at -12; the tests expect a car
			// switched away to end back at -12.
			car.transform.position = new Vector2(i == 0 ? 0 : i == 14 ? -15 : -12, -0.5f);
			car.AddComponent<Rigidbody2D>();
			var drive = car.AddComponent<carbreak>();
			drive.carname = "car" + i;
			drive.parent = holder;
			// The lock is a child of the car and starts hidden.
			drive.carlock = Make("lock" + i, car, false);
			drive.wheels = new[] { Make("wheel", car), Make("wheel", car) };
		}
		Make("face");
	}

	static void LevelSelection() {
		var picker = Menu<levelselection>("levelselection");
		// Five levels with only level0 shown, locks for levels 1 to 4 that all start shown, and
		// one hidden loading object.
		picker.levels = Enumerable.Range(0, 5).Select(i => Make("level" + i, null, i == 0)).ToArray();
		picker.locks = Enumerable.Range(1, 4).Select(i => Make("lock" + i)).ToArray();
		picker.loading = new[] { Make("loading", null, false) };
	}

	static void Drive() {
		var loader = Make("loader");
		var load = loader.AddComponent<load>();
		// One source per level; the tests expect the source at the selected level's index to play
		// when sound is 1.
		for (int i = 0; i < 5; i++) loader.AddComponent<AudioSource>();
		load.levels = Enumerable.Range(0, 5).Select(i => Make("level" + i, null, false)).ToArray();
		// Prefabs hang under an inactive root, so they are never found, started or moved.
		// Instantiate puts each copy at the scene root, where it becomes active.
		var prefabs = Make("prefabs", null, false);
		load.cars = Enumerable.Range(0, 15).Select(i => Car(i, prefabs)).ToArray();

		var score = Add<scoreGUI>(Make("score GUI"));
		Add<fuelgui>(Make("fuel GUI"));
		var speedometer = Make("speedometer");
		Make("speedmeter_line", speedometer);
		Make("speed", speedometer).AddComponent<GUIText>();
		var camera = Make("Main Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		Add<CameraRestrict>(camera).rec = Make("rec");
		var controls = Make("controls").AddComponent<guicontrol>();
		controls.race_normal = Button("race", 650);
		controls.break_normal = Button("break", 20);
		controls.resetgui = Button("reset", 520);
		controls.video = Button("video", 390);
		// The score component holds the reset button's object; after game over, the tests expect
		// reset to be no longer found.
		score.reset = controls.resetgui.gameObject;

		var tracks = Make("tracks").AddComponent<TrackInstantiate>();
		// Three track prefabs, each given a TrackDestroy.
		tracks.tracks = Enumerable.Range(0, 3).Select(i => Make("track" + i, prefabs)).ToArray();
		foreach (var track in tracks.tracks) track.AddComponent<TrackDestroy>();
		var backgrounds = Make("backgrounds").AddComponent<BGInstantiate>();
		backgrounds.bg = Make("background", prefabs);
		backgrounds.bg.AddComponent<BGDestroy>();
		// The course test expects the background copies 50 units apart.
		backgrounds.x = 50;
	}

	static GUITexture Button(string name, float x) {
		var button = Make(name).AddComponent<GUITexture>();
		// A 120-pixel square at y 20, in touch coordinates; at x 650 it covers 650 up to 770, and
		// its center is (710, 80).
		button.pixelInset = new Rect(x, 20, 120, 120);
		return button;
	}

	/// <summary>A car prefab; car 14, the trolley, also brakes through trollybreak.</summary>
	static GameObject Car(int i, GameObject prefabs) {
		var car = Make("car" + i, prefabs);
		// Once a copy is active, this tag makes it the host's default hit target and the tests'
		// Car.
		car.tag = "car";
		car.AddComponent<Rigidbody2D>();
		car.AddComponent<AudioSource>();
		car.AddComponent<AudioControl>();
		var control = Add<PlayerControl>(car);
		// One wheel sits a unit to each side of the car, half a unit down.
		control.Wheels = new[] { -1f, 1f }.Select(x => Wheel(car, x)).ToArray();
		Make("face", car);
		var back = Make("back collider", car);
		// Positions are world positions, so the back collider starts 20 units behind a car at the
		// origin, and Copy shifts it with the car.
		back.transform.position = new Vector2(-20, 0);
		// Copy remaps references inside the copied tree, so a clone's back collider points at its
		// own car.
		back.AddComponent<BackColliderControl>().car = car;
		// Copy clones arrays field by field, so in a copy the two Wheels fields are separate
		// arrays that hold the same copied wheels.
		if (i == 14) car.AddComponent<trollybreak>().Wheels = control.Wheels;
		return car;
	}

	static GameObject Wheel(GameObject car, float x) {
		var wheel = Make("wheel", car);
		wheel.transform.position = new Vector2(x, -0.5f);
		wheel.AddComponent<Rigidbody2D>();
		wheel.AddComponent<CircleCollider2D>();
		return wheel;
	}
}
