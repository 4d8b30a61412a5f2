// Stand-in for the Unity engine, which is not rebuilt here: the objects of a scene and their
// components, with only the members that the game's scripts and the host call.
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		// Copies a prefab into the scene with all its components, as Unity's Instantiate does.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name);
			copy.tag = source.tag;
			foreach (Component c in source.components)
				copy.Attach (c.Copy ());
			copy.transform.position = position;
			return copy;
		}

		// Unity removes destroyed objects when the frame ends.
		public static void Destroy (Object obj) {
			Host.destroyed.Add ((GameObject)obj);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		internal Component Copy () {
			return (Component)MemberwiseClone ();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform = new Transform ();
		internal List<Component> components = new List<Component> ();

		// A new object belongs to the scene being built or played.
		public GameObject (string name) {
			this.name = name;
			transform.gameObject = this;
			Host.scene.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			Attach (c);
			return c;
		}

		internal void Attach (Component c) {
			c.gameObject = this;
			// A RectTransform takes the place of the plain Transform, as on Unity's UI objects.
			if (c is Transform)
				transform = (Transform)c;
			else
				components.Add (c);
		}

		public T GetComponent<T> () where T : Component {
			if (transform is T t)
				return t;
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Host.scene.Find (o => o.activeSelf && o.tag == tag);
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta, anchoredPosition;
		// The pivot is the centre.
		public Rect rect { get { return new Rect (-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
	}

	public class Camera : Component {
		public float orthographicSize = 5;
		public static Camera main { get { return GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> (); } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		// Orthographic: the view is 2 * orthographicSize units high, centred on the camera.
		public Vector3 ScreenToWorldPoint (Vector3 point) {
			float unit = 2 * orthographicSize / pixelHeight;
			Vector3 at = transform.position;
			return new Vector3 (at.x + (point.x - pixelWidth / 2f) * unit, at.y + (point.y - pixelHeight / 2f) * unit, at.z + point.z);
		}
	}

	public class Animator : Component {
		public float speed = 1;
		private Dictionary<string, float> floats = new Dictionary<string, float> ();
		private Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetFloat (string name, float value) {
			floats [name] = value;
		}

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}

		public bool GetBool (string name) {
			return bools.TryGetValue (name, out bool value) && value;
		}
	}

	public class BoxCollider2D : Component {
		public Vector2 size = new Vector2 (1, 1);
		public Bounds bounds { get { return new Bounds (transform.position, size); } }
	}

	public struct Bounds {
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}
	}

	public class Collision2D {
		public GameObject gameObject;
	}
}
