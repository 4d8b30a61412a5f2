// The host's part: the scenes "Menu" and "Main" built in code from the game's scripts, with the
// objects and inspector values that the scenes would hold.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Host.LoadLevel clears the scene and then calls the builder registered under that name. Every new
/// GameObject adds itself to Host.scene, so whatever a builder creates becomes the scene.
/// </summary>
public static class Scenes {
	public static void Register () {
		Host.builders ["Menu"] = BuildMenu;
		Host.builders ["Main"] = BuildMain;
	}

	/// <summary>
	/// Builds the menu: the menu and leaderboard scripts get their UI objects, row 0 becomes the
	/// header and rows 1 to 5 get rank numbers. A player is added as well, which the menu's Play
	/// moves.
	/// </summary>
	static void BuildMenu () {
		Common ();
		Fill (new GameObject ("MenuGUI").AddComponent<MenuGUI> ());
		Leaderboard board = new GameObject ("Leaderboard").AddComponent<Leaderboard> ();
		Fill (board);
		// Fill must run first, because it puts the Text components into the board's arrays.
		board.rank [0].text = "RANK";
		board.username [0].text = "NAME";
		board.score [0].text = "SCORE";
		board.date [0].text = "DATE";
		for (int i = 1; i < 6; i++)
			board.rank [i].text = "" + i;
		new GameObject ("HighScores").AddComponent<HighScores> ();
		new GameObject ("PlayGamesServices").AddComponent<PlayGamesServices> ();
		Player ();
	}

	static void BuildMain () {
		Common ();
		GameGUI gui = new GameObject ("GameGUI").AddComponent<GameGUI> ();
		Fill (gui);
		// Fill gave these fields bare UI objects; the Text and display scripts that read them are
		// attached here.
		gui.gScore.gameObject.AddComponent<Text> ();
		gui.gScore.gameObject.AddComponent<ScoreText> ();
		gui.gTime.gameObject.AddComponent<Text> ();
		gui.gTime.gameObject.AddComponent<TimeText> ();
		gui.gSoakfill.gameObject.AddComponent<Image> ();
		gui.gSoakfill.gameObject.AddComponent<SoakBarFiller> ();
		new GameObject ("Scoring").AddComponent<Scoring> ();
		// Centres and sizes as screen fractions, y down, over the canvas's pause, resume, quit
		// and soak bar places.
		PauseButton pause = new GameObject ("PauseButton").AddComponent<PauseButton> ();
		pause.menuButton = new Rect (0.5f, 0.06f, 0.125f, 0.1f);
		pause.resumeButton = new Rect (0.5f, 0.246f, 0.5f, 0.1f);
		pause.quitButton = new Rect (0.5f, 0.371f, 0.5f, 0.1f);
		pause.gaugeBar = new Rect (0.56f, 0.5f, 0.025f, 0.6f);
		pause.barTexture = Blank ("bar");
		pause.markerTexture = Blank ("marker");
		pause.defaultBackground = Blank ("background");
		// Walls just outside the view's sides, the ground along its bottom.
		float halfWidth = 5f * Screen.width / Screen.height;
		Body ("LeftWall", new Vector3 (-halfWidth - 0.5f, 0), new Vector2 (1, 20));
		Body ("RightWall", new Vector3 (halfWidth + 0.5f, 0), new Vector2 (1, 20));
		// The ground spans y -5 to -4. The player box, centred at -3.25 and 1.5 high, spans -4 to
		// -2.5, so it rests on the ground's top without counting as an overlap.
		Body ("Ground", new Vector3 (0, -4.5f), new Vector2 (20, 1));
		// The drop prefab is an asset, not part of the scene.
		GameObject drop = Body ("Drop", Vector3.zero, new Vector2 (0.3f, 0.5f));
		drop.AddComponent<DropMotion> ();
		// Taking the prefab out of Host.scene keeps it out of Update and collisions, while
		// Instantiate still copies its components.
		Host.scene.Remove (drop);
		PlayerMove player = Player ();
		// Both droppers start at y 4 near the top of the view, at x -1 and 1, and share the one
		// drop prefab.
		player.Dropper1 = Dropper ("Dropper1", -1, player, drop);
		player.Dropper2 = Dropper ("Dropper2", 1, player, drop);
	}

	static void Common () {
		GameObject canvas = new GameObject ("Canvas");
		canvas.tag = "Canvas";
		canvas.AddComponent<RectTransform> ().sizeDelta = new Vector2 (Screen.width, Screen.height);
		GameObject camera = new GameObject ("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.AddComponent<Camera> ();
	}

	// Each RectTransform and Text field gets an object named after it, as the scene links them.
	static void Fill (MonoBehaviour script) {
		// GetFields with no flags returns the public fields only. Each Text[] field must already
		// hold an array of at least six elements, since the loop below indexes 0 to 5.
		foreach (FieldInfo field in script.GetType ().GetFields ()) {
			if (field.FieldType == typeof (RectTransform))
				field.SetValue (script, new GameObject (field.Name).AddComponent<RectTransform> ());
			if (field.FieldType == typeof (Text[]))
				for (int i = 0; i < 6; i++) {
					// Cells are named by field and index, e.g. rank0 to rank5, the names the tests
					// look up.
					GameObject cell = new GameObject (field.Name + i);
					cell.AddComponent<RectTransform> ();
					((Text[])field.GetValue (script)) [i] = cell.AddComponent<Text> ();
				}
		}
	}

	static GameObject Body (string tag, Vector3 position, Vector2 size) {
		GameObject body = new GameObject (tag);
		// The name doubles as the tag; DropMotion tells the player from the ground by the tags
		// "Player" and "Ground".
		body.tag = tag;
		body.transform.position = position;
		body.AddComponent<BoxCollider2D> ().size = size;
		return body;
	}

	static PlayerMove Player () {
		GameObject body = Body ("Player", new Vector3 (0, -3.25f), new Vector2 (1, 1.5f));
		// DropMotion calls GetComponent<Animator> on the player when a drop hits, so the player
		// needs one.
		body.AddComponent<Animator> ();
		PlayerMove player = body.AddComponent<PlayerMove> ();
		player.runningSpeed = new Vector3 (6, 0);
		player.resetSpeed = new Vector3 (8, 0);
		return player;
	}

	static GameObject Dropper (string name, float x, PlayerMove player, GameObject drop) {
		GameObject dropper = new GameObject (name);
		dropper.transform.position = new Vector3 (x, 4);
		DropperTracking tracking = dropper.AddComponent<DropperTracking> ();
		tracking.player = player.gameObject;
		tracking.drop = drop;
		return dropper;
	}

	static Texture2D Blank (string name) {
		// The stub ignores the size. GUI.DrawTexture records only the name as the drawn text, e.g.
		// "marker", which a test looks for.
		Texture2D texture = new Texture2D (1, 1);
		texture.name = name;
		return texture;
	}
}
