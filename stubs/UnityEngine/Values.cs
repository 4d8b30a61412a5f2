// Stand-in for the Unity engine's value types and maths, with only the members that the game's
// scripts and the host call.
namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }

		public Vector3 (float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		// t is clamped to 0..1.
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = t < 0 ? 0 : t > 1 ? 1 : t;
			return a + (b - a) * t;
		}

		public override bool Equals (object other) {
			return other is Vector3 v && x == v.x && y == v.y && z == v.z;
		}

		public override int GetHashCode () {
			return (x, y, z).GetHashCode ();
		}
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	// x and y are the top-left corner, y counting down, as IMGUI uses it.
	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf {
		public static float Abs (float f) {
			return System.Math.Abs (f);
		}

		public static float MoveTowards (float current, float target, float maxDelta) {
			return System.Math.Abs (target - current) <= maxDelta ? target : current + System.Math.Sign (target - current) * maxDelta;
		}
	}

	public static class Random {
		// Seeded, so the same input gives the same run.
		private static System.Random random = new System.Random (1);

		public static float Range (float min, float max) {
			return min + (float)random.NextDouble () * (max - min);
		}
	}
}
