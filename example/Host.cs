// The host's part: starts the game and turns typed commands, one a line, into frames and input.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host {

	/// <summary>
	/// The value of Engine.Loads that Settle last reported; it starts at 0, so the first Load,
	/// which makes Loads 1, is printed.
	/// </summary>
	static int shown;

	public static void Main(string[] args) {
		Scenes.Register();
		// The first command is built from the first argument instead of being read, so one command
		// runs before any input; with no argument, the initialise scene opens.
		string line = "scene " + (args.Length > 0 ? args[0] : "initialise");
		// Reading stops at end of input, or once Application.Quit has set Engine.Quit.
		do {
			try {
				Command(line);
			}
			catch (Exception e) {
				// A failing command only prints its message and the loop goes on; Settle is then
				// skipped for that command.
				Console.WriteLine("error: " + e.Message);
			}
		} while (!Engine.Quit && (line = Console.ReadLine()) != null);
	}

	/// <summary>Loads the scene as a developer starts one.</summary>
	public static void Open(string scene) {
		// Checked here so that an unknown name gives this message instead of the dictionary's
		// missing-key exception from Load.
		if (!Engine.Scenes.ContainsKey(scene)) throw new ArgumentException("no scene " + scene);
		Engine.Load(scene);
		Settle();
	}

	/// <summary>Names each scene that is newly loaded and runs its first frame, so that it has drawn.</summary>
	static void Settle() {
		// Each pass runs one frame. A frame that asks SceneManager for another scene loads it at
		// its end and raises Loads, so the loop prints and runs that scene too, until a frame
		// loads nothing.
		while (Engine.Loads != shown) {
			shown = Engine.Loads;
			Console.WriteLine("scene: " + Engine.Scene);
			Engine.Frame();
		}
	}

	public static void Command(string line) {
		// Runs of spaces count as one; arg rejoins the rest with single spaces, so names such as
		// score GUI can be given.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		string arg = string.Join(" ", w.Skip(1));
		switch (w[0]) {
		case "wait":
			// While paused, the frames still run, but Time.time stands still because deltaTime is
			// 0.
			Frames(float.Parse(w[1]), n => { });
			break;
		case "click":
			// Buttons are matched by style name, and the last one drawn wins. LastOrDefault yields
			// a default tuple, whose null kind means that no button matched.
			var button = Engine.Drawn.LastOrDefault(d => d.kind == "Button" && d.style == arg);
			if (button.kind == null) throw new ArgumentException("no button " + arg);
			// The first OnGUI pass of the frame takes the click, and Engine.Frame clears it before
			// the repaint pass.
			Input.click = button.rect.center;
			Engine.Frame();
			break;
		case "key":
			// Press and release fall in separate frames, so GetKeyDown shows in the first frame
			// and GetKeyUp in the second.
			Input.Press(Key(w[1]));
			Engine.Frame();
			Input.Release(Key(w[1]));
			Engine.Frame();
			break;
		case "hold":
			Input.Press(Key(w[1]));
			// For example, hold RightArrow 0.2 keeps the key down for 10 frames, then releases it
			// in one more frame.
			Frames(float.Parse(w[2]), n => { });
			Input.Release(Key(w[1]));
			Engine.Frame();
			break;
		case "touch":
			// The touch lands on the center of the object's GUITexture rect; race, at x 650 and
			// 120 wide, gives (710, 80).
			var place = Named(w[1]).GetComponent<GUITexture>().pixelInset.center;
			// Input clears touches after every frame, so each frame gets exactly one touch: Began
			// first, Ended last, Stationary between; a one-frame touch gets only Began.
			Frames(float.Parse(w[2]), n => Input.touches.Add(new Touch {
				position = place,
				phase = n == 0 ? TouchPhase.Began : n == -1 ? TouchPhase.Ended : TouchPhase.Stationary }));
			break;
		case "hit":
			// With no name given, the target is the first active object tagged car; the new object
			// takes the first word as both name and tag.
			var target = w.Length > 2 ? Named(string.Join(" ", w.Skip(2))) : GameObject.FindGameObjectWithTag("car");
			var other = new GameObject(w[1]) { tag = w[1] };
			// SendMessage throws when no behaviour on the target has the method.
			if (w[1] == "coin" || w[1] == "fuel")
				target.SendMessage("OnTriggerEnter2D", other.AddComponent<CircleCollider2D>());
			else
				target.SendMessage("OnCollisionEnter2D", new Collision2D(other));
			Engine.Frame();
			break;
		case "push":
			// No frame runs here; the car moves only on later frames.
			GameObject.FindGameObjectWithTag("car").GetComponent<Rigidbody2D>().velocity = new Vector2(float.Parse(w[1]), 0);
			break;
		case "screen":
			foreach (var d in Engine.Drawn) Console.WriteLine(d.kind + " " + d.style + " " + d.text);
			// GUIText is not recorded in Drawn, so the active ones are listed separately.
			foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<GUIText>() != null))
				Console.WriteLine("GUIText " + o.name + " " + o.GetComponent<GUIText>().text);
			break;
		case "show":
			Show(Named(arg));
			break;
		case "prefs":
			// This shows only what PlayerPrefs.Save last wrote, not values that are set but
			// unsaved.
			if (File.Exists("playerprefs.txt")) Console.Write(File.ReadAllText("playerprefs.txt"));
			break;
		case "scene":
			Open(arg);
			break;
		default:
			throw new ArgumentException("unknown command " + w[0]);
		}
		Settle();
	}

	/// <summary>Runs that much game time, 50 frames a second; input tells each frame its number, -1 for the last.</summary>
	static void Frames(float seconds, Action<int> input) {
		// Seconds become frames, rounded, with at least one: 0.5 gives 25 frames, and 0 still runs
		// 1.
		int count = Math.Max(1, (int)Math.Round(seconds * 50));
		for (int n = 0; n < count; n++) {
			// A single frame gets 0, not -1, so its touch is Began only.
			input(n == count - 1 && n > 0 ? -1 : n);
			Engine.Frame();
		}
	}

	static KeyCode Key(string name) {
		KeyCode key;
		// Names must match the KeyCode member, such as RightArrow, case-sensitively.
		if (!Enum.TryParse(name, out key)) throw new ArgumentException("no key " + name);
		return key;
	}

	/// <summary>The object of that name, an active one first.</summary>
	public static GameObject Named(string name) {
		// GameObject.Find skips inactive objects, so the fallback searches all of Engine.Objects,
		// which lets hidden cars and locks be named.
		var o = GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(x => x.name == name);
		if (o == null) throw new ArgumentException("no object " + name);
		return o;
	}

	static void Show(GameObject o) {
		// The rotation prints as the Euler angles that the Quaternion was made from.
		Console.WriteLine(o.name + (o.activeInHierarchy ? " active" : " inactive") + " at " + o.transform.position + " rotation " + o.transform.rotation);
		var body = o.GetComponent<Rigidbody2D>();
		if (body != null) Console.WriteLine("  velocity " + body.velocity + " spin " + body.angularVelocity + " fixedAngle " + body.fixedAngle);
		foreach (var sound in o.GetComponents<AudioSource>())
			Console.WriteLine("  sound " + (sound.isPlaying ? "playing" : "stopped") + " pitch " + sound.pitch);
	}
}
