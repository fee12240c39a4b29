// A plain stand-in for the Unity engine, so that the game's scripts build and run here.
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Maths {
	const float deg = System.MathF.PI / 180;
	extension (Vector3 v) {
		public float x => v.X;
		public static Vector3 forward => Vector3.UnitZ;
	}
	extension (Quaternion) {
		public static Quaternion identity => Quaternion.Identity;
		public static Quaternion Euler (float x, float y, float z) => Quaternion.CreateFromYawPitchRoll(y * deg, x * deg, z * deg);
		public static Quaternion LookRotation (Vector3 forward) => Quaternion.CreateFromRotationMatrix(System.Numerics.Matrix4x4.CreateWorld(Vector3.Zero, -forward, Vector3.UnitY));
	}
}

public static class Random {
	static System.Random random = new();
	public static int Range (int min, int max) => random.Next(min, max);
	public static Quaternion rotation => Quaternion.Euler(Range(0, 360), Range(0, 360), Range(0, 360));
}

public static class Time {
	public static float time, deltaTime = 0.02f;
}

public class Object {
	public string name;
	/// <summary>
	/// Only checks for null, unlike Unity, which also gives false for a destroyed object.
	/// </summary>
	public static implicit operator bool (Object o) => o != null;

	public static Transform Instantiate (Transform original, Vector3 position, Quaternion rotation) {
		// Keeps the original name and copies no child objects, unlike Unity, which appends
		// "(Clone)" to the name and clones the whole hierarchy.
		var copy = new GameObject(original.gameObject.name);
		foreach (var c in original.gameObject.components.Skip(1)) {
			var clone = (Component)c.MemberwiseClone();
			clone.gameObject = copy;
			copy.components.Add(clone);
		}
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		return copy.transform;
	}

	/// <summary>
	/// Removes the object at once, where Unity destroys it only at the end of the current frame.
	/// </summary>
	public static void Destroy (GameObject gameObject) => Engine.scene.Remove(gameObject);
}

public class GameObject : Object {
	public string tag;
	public Transform transform;
	public List<Component> components = new();

	public GameObject (string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.scene.Add(this);
	}

	public T AddComponent<T> () where T : Component, new() {
		var c = new T { gameObject = this };
		components.Add(c);
		return c;
	}

	public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();
	/// <summary>
	/// Gives null for a tag that is not defined, unlike Unity, which throws.
	/// </summary>
	public static GameObject FindWithTag (string tag) => Engine.scene.Find(g => g.tag == tag);

	public void SendMessage (string name, object value = null) {
		foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(name, value);
	}

	public void BroadcastMessage (string name, SendMessageOptions options = 0) {
		SendMessage(name);
		for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).gameObject.BroadcastMessage(name);
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Renderer renderer => gameObject.GetComponent<Renderer>();
	public Collider collider => gameObject.GetComponent<Collider>();
	public void SendMessage (string name) => gameObject.SendMessage(name);
	public void BroadcastMessage (string name) => gameObject.BroadcastMessage(name);
}

public class Transform : Component {
	public Transform parent;
	public Vector3 localPosition;
	public Quaternion rotation = Quaternion.Identity;
	public Vector3 position { get => parent ? parent.position + localPosition : localPosition; set => localPosition = parent ? value - parent.position : value; }
	public Transform root => parent ? parent.root : this;
	List<GameObject> children => Engine.scene.FindAll(g => g.transform.parent == this);
	public int childCount => children.Count;
	public Transform GetChild (int i) => children[i].transform;
	public void Rotate (float x, float y, float z) => rotation *= Quaternion.Euler(x, y, z);
	public void Translate (Vector3 v, Space s = 0) => position += s > 0 ? v : Vector3.Transform(v, rotation);
}

public class Renderer : Component {
	public bool enabled = true;
}

public class Collider : Component { }
public record Collision (GameObject gameObject);
public record WaitForSeconds (float seconds);
public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
public enum Space { Self, World }

public class MonoBehaviour : Component {
	internal bool started;

	internal void Call (string name, object value = null) {
		// Finds only non-public methods, unlike Unity's messages, which also reach public ones.
		var m = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
		m?.Invoke(this, m.GetParameters().Length > 0 ? [value] : null);
	}

	public void Invoke (string name, float time) => InvokeRepeating(name, time, 0);
	public void InvokeRepeating (string name, float time, float repeat) => Engine.timers.Add(new Timer { owner = this, name = name, at = Time.time + time, repeat = repeat });
	public void CancelInvoke (string name) => Engine.timers.RemoveAll(t => t.owner == this && t.name == name);

	public void StartCoroutine (IEnumerator routine) {
		var timer = new Timer { owner = this, routine = routine };
		Engine.timers.Add(timer);
		timer.Run();
	}
}

public class Timer {
	public MonoBehaviour owner;
	public string name;
	public IEnumerator routine;
	public float at, repeat;

	public void Run () {
		if (routine == null) owner.Call(name);
		else if (routine.MoveNext()) {
			at = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
			return;
		}
		if (routine == null && repeat > 0) at += repeat;
		else Engine.timers.Remove(this);
	}
}

public static class Physics {
	public static HashSet<(Collider, Collider)> ignored = new();
	public static void IgnoreCollision (Collider a, Collider b) { ignored.Add((a, b)); ignored.Add((b, a)); }
}

public static class GUILayout {
	public static string text = "";
	public static void Space (float pixels) { }
	public static void BeginHorizontal () { }
	public static void EndHorizontal () { }
	public static void Box (string t) => text += t + " ";
	public static void Label (string t) => Box(t);
}

public static class Application {
	public static string loadedLevelName;
	/// <summary>
	/// Only records the name, where Unity would load the scene and destroy the current objects.
	/// </summary>
	public static void LoadLevel (string name) => loadedLevelName = name;
}

public static class Engine {
	public static List<GameObject> scene = new();
	public static List<Timer> timers = new();

	public static void Play (float seconds) {
		for (var frames = System.Math.Round(seconds / Time.deltaTime); frames-- > 0;) Frame();
	}

	static void Frame () {
		Time.time += Time.deltaTime;
		foreach (var t in timers.Where(t => t.at <= Time.time).ToList()) if (timers.Contains(t)) t.Run();
		foreach (var b in Behaviours()) {
			if (!b.started) { b.started = true; b.Call("Start"); }
			b.Call("Update");
		}
		var colliders = scene.SelectMany(g => g.components.OfType<Collider>()).ToList();
		// Sends OnCollisionEnter on every frame that a pair stays under one unit apart, unlike
		// Unity, which sends it once, on first contact.
		foreach (var a in colliders) foreach (var b in colliders)
			if (a != b && Vector3.Distance(a.transform.position, b.transform.position) < 1 && !Physics.ignored.Contains((a, b)) && scene.Contains(a.gameObject))
				a.gameObject.SendMessage("OnCollisionEnter", new Collision(b.gameObject));
		GUILayout.text = "";
		foreach (var b in Behaviours()) b.Call("OnGUI");
	}

	static List<MonoBehaviour> Behaviours () => scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
}
