// The start, doing the host's part: it builds the scenes (Scenes.cs), reads commands one a line
// from standard input, feeds them to the game as touches, keys and clicks, and prints what the
// screen shows. All that the game does is done by the scripts in src/.
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main (string[] args) {
		// The invariant culture makes float.Parse of wait arguments and the "0.##" formats use a
		// dot, whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Two arguments set the screen size in pixels; otherwise the stub's 1080 x 1920 stays.
		// This must happen before any scene is built, because Scenes places the walls and sizes
		// the canvas from Screen.
		if (args.Length == 2) {
			Screen.width = int.Parse (args [0]);
			Screen.height = int.Parse (args [1]);
		}
		Scenes.Register ();
		Host.LoadLevel ("Menu");
		string line;
		// The loop ends at end of input, or once Application.Quit sets Host.quit.
		while (!Host.quit && (line = System.Console.ReadLine ()) != null) {
			// Splitting at the first space only keeps multi-word arguments whole, such as the
			// label "Play Again".
			string[] words = line.Trim ().Split (' ', 2);
			string arg = words.Length > 1 ? words [1] : "";
			// The player is looked up again for each line, because any level load replaces the
			// player object.
			PlayerMove player = Host.Find<PlayerMove> ();
			switch (words [0]) {
			case "wait":
				Host.Wait (float.Parse (arg));
				break;
			case "press":
				// The key is held for exactly one 0.02 s frame and then released, so scripts
				// polling Input.GetKey see it in one Update only.
				Host.keys.Add (System.Enum.Parse<KeyCode> (arg));
				Host.Step (0.02f);
				Host.keys.Clear ();
				break;
			case "left":
				// Like a held touch, these flags move the player only while frames pass, e.g.
				// through a later wait.
				player.backwards = true;
				player.forward = false;
				break;
			case "right":
				player.forward = true;
				player.backwards = false;
				break;
			case "stop":
				player.forward = player.backwards = false;
				break;
			case "click":
				Click (arg);
				break;
			case "play":
				player.MenuToLoadLevel = true;
				break;
			case "load":
				Host.LoadLevel (arg);
				break;
			case "name":
				PlayerPrefs.SetString ("Username", arg);
				PlayerPrefs.Save ();
				break;
			case "board":
				// Any argument other than "time" selects the score board.
				Leaderboard.showTime = arg == "time";
				if (Host.Find<Leaderboard> () != null)
					Host.Find<Leaderboard> ().updateBoard ();
				break;
			case "layout":
				// Only canvas elements carry a RectTransform, so this lists each UI element's size
				// and anchored position.
				foreach (GameObject o in Host.scene.Where (o => o.transform is RectTransform)) {
					RectTransform r = (RectTransform)o.transform;
					System.Console.WriteLine ($"{o.name} size {r.sizeDelta.x:0.##} x {r.sizeDelta.y:0.##} at {r.anchoredPosition.x:0.##}, {r.anchoredPosition.y:0.##}");
				}
				break;
			case "show":
				Show (player);
				break;
			case "":
				break;
			default:
				System.Console.WriteLine ("unknown command: " + line);
				break;
			}
		}
		if (Host.quit)
			System.Console.WriteLine ("quit");
	}

	// Clicks the middle of the button drawn with that label in the last frame.
	public static void Click (string label) {
		// GUI.drawn holds only the last frame's OnGUI draws, so the button must have been drawn in
		// the latest Step. When two buttons share a label, the first one drawn is clicked.
		var drawn = GUI.drawn.Where (d => d.kind == "Button" && d.text == label).ToList ();
		if (drawn.Count == 0) {
			System.Console.WriteLine ("no button " + label);
			return;
		}
		Rect r = drawn [0].rect;
		// Clicks the centre: a rect at 100, 200 sized 80 x 40 is clicked at 140, 220. GUI.Button
		// then returns true during this Step for any rect that contains that point.
		Host.click = new Vector2 (r.x + r.width / 2, r.y + r.height / 2);
		Host.Step (0.02f);
		// Cleared after one frame so later frames do not see a held click.
		Host.click = null;
	}

	static void Show (PlayerMove player) {
		// Each part is printed only when its object exists, so the same command works in Menu and
		// Main.
		System.Console.WriteLine ("scene " + Application.loadedLevelName);
		foreach (string name in new[] { "gScore", "gTime" })
			if (Host.Find (name) != null)
				System.Console.WriteLine (name + ": " + Host.Find (name).GetComponent<Text> ().text.Replace ("\n", " | "));
		if (Host.Find<SoakBarFiller> () != null)
			System.Console.WriteLine ($"soak bar fill {Host.Find<SoakBarFiller> ().GetComponent<Image> ().fillAmount:0.###}");
		System.Console.WriteLine ($"player x {player.transform.position.x:0.##}, waterLevel {PlayerMove.waterLevel}, pauseScreen {PauseButton.pauseScreen}, timeScale {Time.timeScale}, reachedGoal {player.reachedGoal}");
		foreach (GameObject o in Host.scene.Where (o => o.GetComponent<DropperTracking> () != null)) {
			DropperTracking dropper = o.GetComponent<DropperTracking> ();
			System.Console.WriteLine ($"{o.name} {(o.activeSelf ? "on" : "off")} at x {o.transform.position.x:0.##}, threshold {dropper.threshold.x}/{dropper.threshold.y}, pause {dropper.pauseTime.x}/{dropper.pauseTime.y}");
		}
		foreach (var d in GUI.drawn)
			System.Console.WriteLine ($"{d.kind} \"{d.text.Replace ("\n", " | ")}\" at {d.rect.x:0.#}, {d.rect.y:0.#} size {d.rect.width:0.#} x {d.rect.height:0.#}");
		Leaderboard board = Host.Find<Leaderboard> ();
		if (board != null)
			for (int i = 0; i < 6; i++)
				System.Console.WriteLine ($"row {i}: {board.rank [i].text} | {board.username [i].text} | {board.score [i].text} | {board.date [i].text}");
		System.Console.WriteLine ("Social.Active " + (Social.Active == null ? "none" : Social.Active.GetType ().Name));
	}
}
