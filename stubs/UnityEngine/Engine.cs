// Stand-in for the Unity engine, which these machines lack: objects, components, the frame loop
// and scene loading, with only the members that the game's scripts and its host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	string objectName;
	public virtual string name { get { return objectName; } set { objectName = value; } }

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		return Engine.Copy(original, position, rotation);
	}

	public static void Destroy(Object obj) {
		if (obj != null) Engine.Doomed.Add(obj);
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	internal bool active = true;
	internal readonly List<Component> components = new List<Component>();
	public Transform transform { get; private set; }

	public GameObject(string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.Objects.Add(this);
	}

	public bool activeInHierarchy {
		get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
	}

	public void SetActive(bool value) {
		bool was = activeInHierarchy;
		active = value;
		if (!was && activeInHierarchy) Engine.Wake(this);
	}

	public T AddComponent<T>() where T : Component, new() {
		return (T)Attach(new T());
	}

	internal Component Attach(Component component) {
		component.owner = this;
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
	public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

	public void SendMessage(string methodName) { Send(methodName, new object[0]); }
	public void SendMessage(string methodName, object value) { Send(methodName, new[] { value }); }

	void Send(string methodName, object[] args) {
		bool received = false;
		foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
			received |= Engine.Call(behaviour, methodName, args);
		if (!received) throw new InvalidOperationException("SendMessage " + methodName + " has no receiver on " + name);
	}

	public static GameObject Find(string name) {
		return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public static GameObject FindGameObjectWithTag(string tag) {
		return Engine.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}
}

public class Component : Object {
	internal GameObject owner;
	public GameObject gameObject { get { return owner; } }
	public Transform transform { get { return owner.transform; } }
	public override string name { get { return owner.name; } set { owner.name = value; } }
	public T GetComponent<T>() { return owner.GetComponent<T>(); }
}

/// <summary>Positions are world positions; the parent only makes the hierarchy.</summary>
public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
	public Transform parent;
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool awoken, started;
	internal readonly List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

	public void Invoke(string methodName, float time) {
		invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time));
	}

	public bool IsInvoking(string methodName) {
		return invokes.Any(i => i.Key == methodName);
	}
}

/// <summary>
/// The host's side of the stand-in: it registers a builder for each scene, loads one, and runs
/// frames of 0.02 s of game time, feeding Input before each.
/// </summary>
public static class Engine {
	public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
	/// <summary>The loaded scene's objects, in the order they were made.</summary>
	public static readonly List<GameObject> Objects = new List<GameObject>();
	/// <summary>What the last OnGUI pass drew.</summary>
	public static readonly List<(string kind, string style, Rect rect, string text)> Drawn = new List<(string, string, Rect, string)>();
	public static string Scene;
	/// <summary>How many scenes have been loaded, reloads of the same one too.</summary>
	public static int Loads;
	public static bool Quit;
	internal static readonly List<Object> Doomed = new List<Object>();
	internal static string pending;
	static bool building;

	public static void Load(string scene) {
		Objects.Clear();
		Doomed.Clear();
		Drawn.Clear();
		Input.Clear();
		Scene = scene;
		Loads++;
		building = true;
		Scenes[scene]();
		building = false;
		foreach (var o in Objects.ToList()) Wake(o);
	}

	public static void Frame() {
		for (bool any = true; any; ) {
			any = false;
			foreach (var b in Behaviours().Where(b => !b.started && Live(b))) {
				any = b.started = true;
				Call(b, "Start", new object[0]);
			}
		}
		if (Time.timeScale > 0) {
			Each("FixedUpdate");
			foreach (var body in Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(r => r != null))
				body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
		}
		Each("Update");
		foreach (var b in Behaviours())
			foreach (var due in b.invokes.Where(i => i.Value <= Time.time + 0.0001f).ToList()) {
				b.invokes.Remove(due);
				Call(b, due.Key, new object[0]);
			}
		// An event pass that takes the click, then the repaint pass whose drawing is kept.
		Each("OnGUI");
		Input.click = null;
		Drawn.Clear();
		Each("OnGUI");
		foreach (var g in Doomed.OfType<GameObject>().ToList()) Objects.RemoveAll(o => Under(o, g));
		Doomed.Clear();
		Time.time += Time.deltaTime;
		Input.EndFrame();
		if (pending != null) {
			string scene = pending;
			pending = null;
			Load(scene);
		}
	}

	static List<MonoBehaviour> Behaviours() {
		return Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
	}

	static bool Live(MonoBehaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

	static void Each(string method) {
		foreach (var b in Behaviours().Where(b => b.started))
			if (Live(b)) Call(b, method, new object[0]);
	}

	/// <summary>Calls the named method, private ones too, as the engine does; false when there is none.</summary>
	internal static bool Call(MonoBehaviour b, string method, object[] args) {
		var m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
		if (m == null) return false;
		m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		return true;
	}

	static bool Under(GameObject o, GameObject root) {
		for (var t = o.transform; t != null; t = t.parent)
			if (t.gameObject == root) return true;
		return false;
	}

	/// <summary>Runs Awake once on each behaviour of root and its children that is now active.</summary>
	internal static void Wake(GameObject root) {
		if (building) return;
		foreach (var o in Objects.Where(o => Under(o, root) && o.activeInHierarchy).ToList())
			foreach (var b in o.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList()) {
				b.awoken = true;
				Call(b, "Awake", new object[0]);
			}
	}

	/// <summary>
	/// Copies the object with its children and their components; references into the copied tree
	/// point at the copies. The copy is at the scene's root, moved with its children to position.
	/// </summary>
	internal static Object Copy(Object original, Vector3 position, Quaternion rotation) {
		var root = (GameObject)original;
		var map = new Dictionary<Object, Object>();
		var tree = Objects.Where(o => Under(o, root)).ToList();
		foreach (var o in tree) {
			var c = new GameObject(o.name) { tag = o.tag, active = o.active };
			map[o] = c;
			map[o.transform] = c.transform;
			foreach (var k in o.components.Skip(1)) map[k] = c.Attach((Component)Activator.CreateInstance(k.GetType()));
		}
		foreach (var pair in map.Where(p => p.Key is Component)) CopyFields(pair.Key, pair.Value, map);
		var top = (GameObject)map[root];
		var shift = position - root.transform.position;
		foreach (var o in tree) ((GameObject)map[o]).transform.position += shift;
		top.name += "(Clone)";
		top.transform.parent = null;
		top.transform.rotation = rotation;
		Wake(top);
		return top;
	}

	static void CopyFields(Object from, Object to, Dictionary<Object, Object> map) {
		// The engine's own state of a component and a behaviour is not copied.
		for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
			foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (t == typeof(MonoBehaviour)) continue;
				object v = f.GetValue(from);
				if (v is Array a) {
					a = (Array)a.Clone();
					for (int i = 0; i < a.Length; i++)
						if (a.GetValue(i) is Object e && map.ContainsKey(e)) a.SetValue(map[e], i);
					v = a;
				}
				else if (v is Object r && map.ContainsKey(r)) v = map[r];
				f.SetValue(to, v);
			}
	}
}
}
