// Stand-in for the Unity engine, which these machines lack: values, time, preferences, input,
// immediate-mode GUI, sound and a physics stand-in that detects no contacts (the host reports
// them). Only the members that the game's scripts and its host call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero { get { return new Vector2(0, 0); } }
	public static Vector2 right { get { return new Vector2(1, 0); } }
	public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
	public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	public override string ToString() { return "(" + x + ", " + y + ")"; }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
}

/// <summary>Holds the Euler angles it was made from.</summary>
public struct Quaternion {
	public Vector3 eulerAngles;
	public static Quaternion identity { get { return new Quaternion(); } }
	public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	public override string ToString() { return eulerAngles.ToString(); }
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } }
	public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
}

public static class Mathf {
	public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
	public static float Abs(float f) { return Math.Abs(f); }
	public static float Floor(float f) { return (float)Math.Floor(f); }
}

public static class Random {
	static readonly System.Random random = new System.Random();
	/// <summary>max is excluded.</summary>
	public static int Range(int min, int max) { return random.Next(min, max); }
}

public static class Debug {
	public static void Log(object message) { Console.WriteLine(message); }
}

public static class Application {
	public static void Quit() {
		Console.WriteLine("Application.Quit");
		Engine.Quit = true;
	}
}

/// <summary>One frame is 0.02 s of game time, scaled by timeScale.</summary>
public static class Time {
	public static float timeScale = 1;
	public static float time;
	public static float deltaTime { get { return 0.02f * timeScale; } }
}

public static class Screen {
	public static int width { get { return 800; } }
	public static int height { get { return 480; } }
}

/// <summary>Kept in playerprefs.txt in the working folder, one key=value a line.</summary>
public static class PlayerPrefs {
	const string FileName = "playerprefs.txt";
	static Dictionary<string, int> values;

	static Dictionary<string, int> Values {
		get {
			if (values == null) {
				values = new Dictionary<string, int>();
				if (File.Exists(FileName))
					foreach (var pair in File.ReadAllLines(FileName).Select(l => l.Split('=')).Where(p => p.Length == 2))
						values[pair[0].Trim()] = int.Parse(pair[1]);
			}
			return values;
		}
	}

	public static int GetInt(string key) { return Values.TryGetValue(key, out int v) ? v : 0; }
	public static void SetInt(string key, int value) { Values[key] = value; }
	public static void Save() { File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value)); }
	public static void DeleteAll() { values = new Dictionary<string, int>(); }
}

public enum KeyCode { None, Space, R, Escape, LeftArrow, RightArrow }
public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch {
	public TouchPhase phase;
	public Vector2 position;
}

/// <summary>Fed by the host before each frame: keys pressed and released, touches and one click.</summary>
public static class Input {
	static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
	public static readonly List<Touch> touches = new List<Touch>();
	public static Vector2? click;

	public static bool GetKey(KeyCode key) { return held.Contains(key); }
	public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
	public static float GetAxis(string axisName) {
		return axisName == "Horizontal" ? (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0) : 0;
	}
	public static int touchCount { get { return touches.Count; } }
	public static Touch GetTouch(int index) { return touches[index]; }

	public static void Press(KeyCode key) { if (held.Add(key)) down.Add(key); }
	public static void Release(KeyCode key) { if (held.Remove(key)) up.Add(key); }

	/// <summary>A new scene starts with no key held.</summary>
	internal static void Clear() {
		held.Clear();
		EndFrame();
	}

	internal static void EndFrame() {
		down.Clear();
		up.Clear();
		touches.Clear();
		click = null;
	}
}

public class GUIStyle {
	public string name;
}

/// <summary>Records what each pass draws; a button is pressed in the pass where the click falls in it.</summary>
public static class GUI {
	public static void Box(Rect position, string text, GUIStyle style) { Draw("Box", position, text, style); }
	public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text, style); }

	public static bool Button(Rect position, string text, GUIStyle style) {
		Draw("Button", position, text, style);
		if (Input.click is Vector2 point && position.Contains(point)) {
			Input.click = null;
			return true;
		}
		return false;
	}

	static void Draw(string kind, Rect position, string text, GUIStyle style) {
		Engine.Drawn.Add((kind, style == null ? null : style.name, position, text));
	}
}

public class GUIText : Behaviour {
	public string text = "";
}

public class GUITexture : Behaviour {
	/// <summary>Its rect on the screen, in the touches' coordinates.</summary>
	public Rect pixelInset;
	public bool HitTest(Vector3 screenPosition) { return enabled && gameObject.activeInHierarchy && pixelInset.Contains(screenPosition); }
}

public class AudioSource : Behaviour {
	public float pitch = 1, volume = 1;
	public bool isPlaying { get; private set; }
	public void Play() { isPlaying = true; }
	public void Pause() { isPlaying = false; }
	public void Stop() { isPlaying = false; }
}

/// <summary>Its velocity is added to the position each physics step.</summary>
public class Rigidbody2D : Component {
	public Vector2 velocity;
	public float angularVelocity;
	bool fixedAngleValue;
	/// <summary>While set, the body does not spin.</summary>
	public bool fixedAngle {
		get { return fixedAngleValue; }
		set { fixedAngleValue = value; if (value) angularVelocity = 0; }
	}
	public void AddTorque(float torque) { if (!fixedAngle) angularVelocity += torque * Time.deltaTime; }
}

public class Collider2D : Behaviour { }

public class CircleCollider2D : Collider2D {
	public float radius = 0.5f;
}

public class Collision2D {
	public Collision2D(GameObject other) { gameObject = other; }
	public GameObject gameObject { get; private set; }
}
}

namespace UnityEngine.SceneManagement {
public struct Scene {
	public string name;
}

public static class SceneManager {
	/// <summary>The scene is loaded at the end of the frame.</summary>
	public static void LoadScene(string sceneName) {
		if (!Engine.Scenes.ContainsKey(sceneName)) throw new ArgumentException("no scene " + sceneName);
		Engine.pending = sceneName;
	}
	public static Scene GetActiveScene() { return new Scene { name = Engine.Scene }; }
}
}

// Namespaces that the scripts import and use nothing from.
namespace UnityEngine.VR { }
namespace UnityEngine.Video { }
namespace UnityEngine.Networking { }
namespace UnityEngine.UI { }
