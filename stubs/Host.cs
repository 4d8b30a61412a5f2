// The host's part, which is no Unity API: it keeps the scene, runs frames in the order the engine
// does, and loads a level through the builder registered for its name. The example and the tests
// share it.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Host {
	// The objects made since the last level load.
	public static List<GameObject> scene = new List<GameObject> ();
	public static Dictionary<string, System.Action> builders = new Dictionary<string, System.Action> ();
	public static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
	// A click in screen pixels, y down, seen by GUI.Button in the next frame.
	public static Vector2? click;
	public static bool quit;
	internal static string pendingLevel;
	internal static List<GameObject> destroyed = new List<GameObject> ();
	private static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)> ();

	// Ends the scene, as Unity does, then builds the named one.
	public static void LoadLevel (string name) {
		foreach (GameObject o in scene)
			Send (o, "OnDestroy");
		scene.Clear ();
		touching.Clear ();
		GUI.drawn.Clear ();
		Application.loadedLevelName = name;
		builders [name] ();
		StartNew ();
	}

	public static void Step (float seconds) {
		Time.deltaTime = seconds * Time.timeScale;
		StartNew ();
		if (Time.timeScale > 0)
			SendAll ("FixedUpdate");
		SendAll ("Update");
		Collide ();
		GUI.drawn.Clear ();
		SendAll ("OnGUI");
		foreach (GameObject o in destroyed) {
			Send (o, "OnDestroy");
			scene.Remove (o);
		}
		destroyed.Clear ();
		if (pendingLevel != null) {
			string level = pendingLevel;
			pendingLevel = null;
			LoadLevel (level);
		}
	}

	// Frames of 0.02 s.
	public static void Wait (float seconds) {
		for (int i = 0; i < System.Math.Round (seconds / 0.02f); i++)
			Step (0.02f);
	}

	public static GameObject Find (string name) {
		return scene.Find (o => o.name == name);
	}

	public static T Find<T> () where T : Component {
		foreach (GameObject o in scene)
			if (o.GetComponent<T> () != null)
				return o.GetComponent<T> ();
		return null;
	}

	// Each active script gets Start once, before its first Update.
	static void StartNew () {
		foreach (GameObject o in scene.ToArray ())
			foreach (Component c in o.components.ToArray ())
				if (o.activeSelf && c is MonoBehaviour m && !m.started) {
					m.started = true;
					Call (m, "Start");
				}
	}

	static void SendAll (string message) {
		foreach (GameObject o in scene.ToArray ())
			if (o.activeSelf)
				Send (o, message);
	}

	static void Send (GameObject o, string message, params object[] args) {
		foreach (Component c in o.components.ToArray ())
			if (c is MonoBehaviour m && m.started)
				Call (m, message, args);
	}

	// Messages are found by name, private or public, as Unity does.
	static void Call (MonoBehaviour m, string message, params object[] args) {
		MethodInfo method = m.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method != null)
			method.Invoke (m, BindingFlags.DoNotWrapExceptions, null, args, null);
	}

	// Two boxes that begin to overlap this frame both get OnCollisionEnter2D with the other.
	static void Collide () {
		HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)> ();
		List<GameObject> bodies = scene.FindAll (o => o.activeSelf && o.GetComponent<BoxCollider2D> () != null);
		for (int i = 0; i < bodies.Count; i++)
			for (int j = i + 1; j < bodies.Count; j++) {
				Bounds a = bodies [i].GetComponent<BoxCollider2D> ().bounds, b = bodies [j].GetComponent<BoxCollider2D> ().bounds;
				if (Mathf.Abs (a.center.x - b.center.x) * 2 >= a.size.x + b.size.x || Mathf.Abs (a.center.y - b.center.y) * 2 >= a.size.y + b.size.y)
					continue;
				now.Add ((bodies [i], bodies [j]));
				if (!touching.Contains ((bodies [i], bodies [j]))) {
					Send (bodies [i], "OnCollisionEnter2D", new Collision2D { gameObject = bodies [j] });
					Send (bodies [j], "OnCollisionEnter2D", new Collision2D { gameObject = bodies [i] });
				}
			}
		touching = now;
	}
}
