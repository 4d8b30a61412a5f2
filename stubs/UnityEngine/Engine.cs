// Stand-in for the Unity engine's global services, with only the members that the game's
// scripts and the host call. The host (Host.cs) sets what the engine would.
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime, timeScale = 1;
	}

	public static class Screen {
		public static int width = 1080, height = 1920;
	}

	public static class Application {
		public static string loadedLevelName = "";

		// Unity loads the new scene when the frame ends.
		public static void LoadLevel (string name) {
			Host.pendingLevel = name;
		}

		public static void Quit () {
			Host.quit = true;
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKey (KeyCode key) {
			return Host.keys.Contains (key);
		}
	}

	public static class Physics2D {
		public static Vector2 gravity = new Vector2 (0, -9.81f);
	}

	// Kept in memory for as long as the process runs.
	public static class PlayerPrefs {
		private static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		private static T Get<T> (string key, T defaultValue) {
			return prefs.TryGetValue (key, out object value) ? (T)value : defaultValue;
		}

		public static int GetInt (string key, int defaultValue) {
			return Get (key, defaultValue);
		}

		public static float GetFloat (string key, float defaultValue) {
			return Get (key, defaultValue);
		}

		public static string GetString (string key, string defaultValue) {
			return Get (key, defaultValue);
		}

		public static void SetInt (string key, int value) {
			prefs [key] = value;
		}

		public static void SetFloat (string key, float value) {
			prefs [key] = value;
		}

		public static void SetString (string key, string value) {
			prefs [key] = value;
		}

		public static void Save () {
		}

		public static void DeleteAll () {
			prefs.Clear ();
		}
	}

	public static class Social {
		public static ISocialPlatform Active;
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ISocialPlatform {
	}
}
