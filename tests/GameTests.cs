/*
 * Plays the Menu and Main scenes in Host frames of 0.02 s and checks the results against fixed
 * expectations. The areas covered are layout, difficulty steps, soaking and dodging, pause and
 * quit, game over, and the leaderboard. The constructor resets the shared static state, then each
 * test loads its own level. Helpers stand in for touches, the Escape key and waiting for the soak
 * bar to fill. The tests read values straight off scripts and UI objects, found by the names
 * Scenes gives them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's state is static, as in Unity, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test plays the scenes that the example builds, from a new install on a 1080x1920 screen.
/// </summary>
public class GameTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every one. It resets what
	/// loading a level leaves alone: screen size, saved prefs, the active social platform, the quit
	/// flag and the time scale. Clearing Host.scene drops the last test's objects without sending
	/// them OnDestroy.
	/// </summary>
	public GameTests () {
		Screen.width = 1080;
		Screen.height = 1920;
		Host.scene.Clear ();
		// This is a new install: no username, high scores or best times are saved.
		PlayerPrefs.DeleteAll ();
		Social.Active = null;
		Host.quit = false;
		Time.timeScale = 1;
		// Registering again only overwrites the same two builder entries.
		Scenes.Register ();
	}

	static PlayerMove Player { get { return Host.Find<PlayerMove> (); } }

	static RectTransform Ui (string name) {
		return (RectTransform)Host.Find (name).transform;
	}

	static void WaitUntilDead () {
		// Gives up after 3000 frames (60 s of game time), so a run that never ends cannot hang the
		// test; the asserts that follow then fail.
		for (int i = 0; i < 3000 && !DropMotion.dead; i++)
			Host.Step (0.02f);
	}

	// Dropper thresholds below zero never release a drop.
	static void StopDroppers () {
		// Random.Range(-1, -1) is always -1, and a distance is never at or below it, so the
		// droppers keep tracking but never release a drop.
		Player.Dropper1.GetComponent<DropperTracking> ().setThreshold (-1, -1);
		Player.Dropper2.GetComponent<DropperTracking> ().setThreshold (-1, -1);
	}

	// A touch held on the right or left half of the screen, then let go.
	static void Hold (bool right, float seconds) {
		// These are the same flags that Program's left and right commands set.
		Player.forward = right;
		Player.backwards = !right;
		Host.Wait (seconds);
		Player.forward = Player.backwards = false;
	}

	// Escape held for one frame.
	static void PressEscape () {
		// Escape is held for exactly one frame, as Program's press command does it.
		Host.keys.Add (KeyCode.Escape);
		Host.Step (0.02f);
		Host.keys.Clear ();
	}

	[Fact]
	public void MenuLayoutFollowsItsComments () {
		// A 1:2 screen gives round pixel values, e.g. a quarter of 1000 is 250.
		Screen.width = 1000;
		Screen.height = 2000;
		Host.LoadLevel ("Menu");
		Assert.Equal (800, Ui ("mTitle").sizeDelta.x, 2);
		Assert.Equal (144.97, Ui ("mTitle").sizeDelta.y, 2);
		// Input and Done span -0.25 to 0.25 of the width.
		Assert.Equal (-250, Ui ("mInput").anchoredPosition.x - Ui ("mInput").sizeDelta.x / 2, 2);
		Assert.Equal (250, Ui ("mDone").anchoredPosition.x + Ui ("mDone").sizeDelta.x / 2, 2);
		// Rows a tenth of the height apart: input, then play, instructions and exit.
		Assert.Equal (200, Ui ("mInput").anchoredPosition.y - Ui ("mPlay").anchoredPosition.y, 2);
		Assert.Equal (400, Ui ("mPlay").anchoredPosition.y - Ui ("mExit").anchoredPosition.y, 2);
		// Credits and the leaderboard's Back button share one row.
		Assert.Equal (Ui ("mCred").anchoredPosition.y, Ui ("lBack").anchoredPosition.y);
	}

	[Fact]
	public void GameLayoutMatchesItsComments () {
		Host.LoadLevel ("Main");
		Assert.Equal (844.8, Ui ("gPause").anchoredPosition.y, 1);
		Assert.Equal (210.6, Ui ("gTime").anchoredPosition.x, 1);
		Assert.Equal (-210.6, Ui ("gScore").anchoredPosition.x, 1);
		Assert.Equal (488, Ui ("pResume").anchoredPosition.y, 1);
		Assert.Equal (248, Ui ("pQuit").anchoredPosition.y, 1);
		Assert.Equal (488 - 345.6, Ui ("ePlay").anchoredPosition.y, 1);
	}

	[Fact]
	public void LeaderboardRowsStepDownFromTheHeader () {
		Host.LoadLevel ("Menu");
		// Dividing by 1920 turns pixels into screen fractions: the header sits 0.139 of the height
		// above centre, and the last date cell sits 0.236 below it.
		Assert.Equal (0.139, Ui ("rank0").anchoredPosition.y / 1920, 3);
		Assert.Equal (-0.236, Ui ("date5").anchoredPosition.y / 1920, 3);
		// The rows step down 0.075 of the height, which is 144 px here.
		Assert.Equal (0.075 * 1920, Ui ("username1").anchoredPosition.y - Ui ("username2").anchoredPosition.y, 2);
	}

	[Fact]
	public void MenuActivatesPlayGamesWalksOffOnPlayAndQuitsOnEscape () {
		Host.LoadLevel ("Menu");
		// Loading the menu alone activates the platform, with no click.
		Assert.IsType<GooglePlayGames.PlayGamesPlatform> (Social.Active);
		Player.MenuToLoadLevel = true;
		Host.Wait (1);
		Assert.True (Player.reachedGoal);
		// 5 * 1080 / 1920 = 2.8125 is the view's right edge, so the player has walked off screen
		// within a second.
		Assert.True (Player.transform.position.x > 5f * 1080 / 1920);
		Assert.False (Host.quit);
		PressEscape ();
		Assert.True (Host.quit);
	}

	[Fact]
	public void MainStartsAfterTwoSecondsAndDriesOneLevelEveryFourSeconds () {
		Host.LoadLevel ("Main");
		// 1.96 s is 98 frames. The next 0.1 s adds 5 frames, so the start must switch on between
		// 1.96 s and 2.06 s.
		Host.Wait (1.96f);
		Assert.False (PlayerMove.PlayerStart);
		Assert.False (Player.Dropper1.activeSelf);
		Host.Wait (0.1f);
		Assert.True (PlayerMove.PlayerStart);
		Assert.True (Player.Dropper1.activeSelf);
		StopDroppers ();
		// This is set only after the droppers are stopped, so drying is the only thing that
		// changes it. 3.9 s leaves it at 2, and 0.2 s more brings it to 1.
		PlayerMove.waterLevel = 2;
		Host.Wait (3.9f);
		Assert.Equal (2, PlayerMove.waterLevel);
		Host.Wait (0.2f);
		Assert.Equal (1, PlayerMove.waterLevel);
		Host.Wait (4);
		Assert.Equal (0, PlayerMove.waterLevel);
	}

	[Fact]
	public void DifficultyStepsReachTheDroppersAndGravityRamps () {
		Host.LoadLevel ("Main");
		Host.Wait (2.1f);
		DropperTracking first = Player.Dropper1.GetComponent<DropperTracking> (), second = Player.Dropper2.GetComponent<DropperTracking> ();
		// Speed is the first dropper's value once the start delay has passed; the second dropper
		// stays inactive until 15 s.
		Assert.Equal (new Vector2 (5, 6), first.speed);
		Assert.False (Player.Dropper2.activeSelf);
		// Setting the clock directly and stepping one frame applies a 15-second step without
		// waiting it out.
		Scoring.time = 15;
		Host.Step (0.02f);
		Assert.True (Player.Dropper2.activeSelf);
		// The remaining steps take the clock to 120 s, one frame each.
		foreach (float time in new float[] { 30, 45, 60, 75, 90, 105, 120 }) {
			Scoring.time = time;
			Host.Step (0.02f);
		}
		Assert.Equal (new Vector2 (0.6f, 0.4f), first.threshold);
		Assert.Equal (new Vector2 (0.6f, 0.4f), second.threshold);
		Assert.Equal (new Vector2 (0.15f, 0.05f), first.pauseTime);
		Assert.Equal (new Vector2 (0.15f, 0.05f), second.pauseTime);
		// Gravity is the static Physics2D.gravity that DropMotion reads, so this ramp also speeds
		// up the drops.
		Assert.Equal (-10, Physics2D.gravity.y, 2);
	}

	[Fact]
	public void TouchesMoveThePlayerWhoBouncesOffWallsAndSlides () {
		Host.LoadLevel ("Main");
		StopDroppers ();
		Hold (true, 1);
		// After one second of holding right, the player is expected past x 2.
		Assert.True (Player.transform.position.x > 2);
		// Without the bounce the player would run through the right wall.
		Hold (true, 3);
		// 2.8125 is where the right wall's inner face sits at 1080 x 1920.
		Assert.True (Player.transform.position.x < 5f * 1080 / 1920);
		Hold (false, 1.5f);
		// Without sliding the reset speed stops the player within a second.
		Host.Wait (1);
		float stopped = Player.transform.position.x;
		Host.Wait (1);
		// The player counts as stopped within 0.1 units.
		Assert.Equal (stopped, Player.transform.position.x, 0.1);
		Player.slidingPhysics = true;
		// With sliding on, the player still moves more than 0.3 units in the half second after the
		// touch ends.
		Hold (true, 0.5f);
		Host.Wait (0.5f);
		float sliding = Player.transform.position.x;
		Host.Wait (0.5f);
		Assert.True (Player.transform.position.x > sliding + 0.3f);
	}

	[Fact]
	public void DropsSoakAStandingPlayerAndTheBarsClimb () {
		Host.LoadLevel ("Main");
		// This is the 2 s start delay followed by about 3 s standing under the droppers, which the
		// time text shows as 3 seconds.
		Host.Wait (5.1f);
		Assert.True (PlayerMove.waterLevel > 0);
		Assert.True (Player.GetComponent<Animator> ().GetBool ("DropHitPlayer"));
		// The fill is the water level over 15, the level at which DropMotion ends the run.
		Assert.Equal (PlayerMove.waterLevel / 15f, Host.Find<SoakBarFiller> ().GetComponent<Image> ().fillAmount);
		// The marker starts at 1464 px, at the bottom of the gauge.
		Assert.True (GUI.drawn.Find (d => d.text == "marker").rect.y < 1464 - 50);
		Assert.Equal ("Time: 3 seconds\nBest Time: 3 seconds", Host.Find<TimeText> ().GetComponent<Text> ().text);
		Assert.Equal (96, Host.Find<TimeText> ().GetComponent<Text> ().fontSize);
		// Every drop so far hit the standing player and was destroyed, so none reached the ground
		// to score.
		Assert.Equal (0, Scoring.score);
	}

	[Fact]
	public void AMovingPlayerDodgesDrops () {
		Host.LoadLevel ("Main");
		// Alternates right and left holds of 2 s each, 12 s in all.
		for (int i = 0; i < 6; i++)
			Hold (i % 2 == 0, 2);
		Assert.True (Scoring.score > 5);
		// Only the first line, the score line, is checked; the line after it is not.
		Assert.StartsWith ("Score: " + Scoring.score + "\n", Host.Find<ScoreText> ().GetComponent<Text> ().text);
	}

	[Fact]
	public void PauseResumeAndQuitToAPlayableMenu () {
		Host.LoadLevel ("Main");
		// Escape in the start delay, where no Resume is drawn, used to freeze the game for good.
		PressEscape ();
		Host.Wait (2.1f);
		Assert.True (PlayerMove.PlayerStart);
		// Click finds the button among the last frame's OnGUI draws, which the Wait has just
		// produced.
		Program.Click ("Pause");
		Assert.Equal ("Pause", PauseButton.pauseScreen);
		Assert.Equal (0, Time.timeScale);
		// With timeScale 0, Step sets deltaTime to 0 and skips FixedUpdate, so the clock must not
		// move.
		float time = Scoring.time;
		Host.Wait (1);
		Assert.Equal (time, Scoring.time);
		Program.Click ("Resume");
		Assert.Equal (1, Time.timeScale);
		PressEscape ();
		Assert.Equal ("Pause", PauseButton.pauseScreen);
		Program.Click ("Quit");
		Assert.Equal ("Menu", Application.loadedLevelName);
		// Quit used to carry the freeze into Menu, where Play then did nothing.
		Player.MenuToLoadLevel = true;
		Host.Wait (1);
		Assert.True (Player.reachedGoal);
	}

	[Fact]
	public void GameOverShowsTheRunAndKeepsTheBestForTheNext () {
		Host.LoadLevel ("Main");
		Host.Wait (2.1f);
		Scoring.score = 4;
		WaitUntilDead ();
		// Nor may Escape stop the falling curtain.
		PressEscape ();
		// 0.84 s is 42 frames, still before the game-over screen; 5 more frames reach it.
		Host.Wait (0.84f);
		Assert.Equal ("Game", PauseButton.pauseScreen);
		Host.Wait (0.1f);
		Assert.Equal ("GameOver", PauseButton.pauseScreen);
		Assert.Equal (0, Time.timeScale);
		int seconds = (int)Scoring.time;
		// The high score equals this run's 4, because the constructor cleared all prefs.
		Assert.Contains (GUI.drawn, d => d.text == "Score: 4\nHigh Score: 4");
		Assert.Contains (GUI.drawn, d => d.text == "Time: " + seconds + " seconds\nBest Time: " + seconds + " seconds");
		Program.Click ("Play Again");
		// Gives the reloaded scene a frame to run before its values are read.
		Host.Step (0.02f);
		Assert.Equal (0, Scoring.score);
		// These single best values use their own prefs keys, apart from the HighScores lists.
		Assert.Equal (4, PlayerPrefs.GetInt ("High Score", 0));
		Assert.Equal (seconds, (int)PlayerPrefs.GetFloat ("Best Time", 0));
		Assert.Equal ("Score: 0\nBest Score: 4", Host.Find<ScoreText> ().GetComponent<Text> ().text);
		WaitUntilDead ();
		Host.Wait (1);
		Program.Click ("Quit");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	/// <summary>
	/// Records one run under a name. It sets the username that HighScores.Record reads, waits out
	/// the start delay, then sets the score and adds seconds to the clock. Finally it lets the
	/// drops soak the player until DropMotion records the run.
	/// </summary>
	static void Run (string name, int score, float extraTime) {
		PlayerPrefs.SetString ("Username", name);
		Host.LoadLevel ("Main");
		Host.Wait (2.1f);
		Scoring.score = score;
		Scoring.time += extraTime;
		WaitUntilDead ();
	}

	[Fact]
	public void LeaderboardShowsRecordedRunsBestFirst () {
		Host.LoadLevel ("Menu");
		Leaderboard board = Host.Find<Leaderboard> ();
		board.updateBoard ();
		Assert.Equal ("", board.username [1].text);
		// Ann scores 3 with 20 s extra, Bob 7 with none, and Cat 3 with 40 s extra. By time the
		// order is Cat, Ann, Bob.
		Run ("Ann", 3, 20);
		Run ("Bob", 7, 0);
		Run ("Cat", 3, 40);
		Host.LoadLevel ("Menu");
		board = Host.Find<Leaderboard> ();
		Leaderboard.showTime = false;
		board.updateBoard ();
		Assert.Equal ("SCORE", board.score [0].text);
		// Cat ties Ann's score and goes below her.
		Assert.Equal (new[] { "Bob", "Ann", "Cat", "" }, new[] { board.username [1].text, board.username [2].text, board.username [3].text, board.username [4].text });
		Assert.Equal ("7", board.score [1].text);
		// Record stamps each run with today's date as dd/MM/yy.
		Assert.Equal (System.DateTime.Now.ToString ("dd/MM/yy"), board.date [1].text);
		Leaderboard.showTime = true;
		board.updateBoard ();
		Assert.Equal ("TIME", board.score [0].text);
		// Only three runs exist, so rows 4 and 5 stay empty in both lists.
		Assert.Equal (new[] { "Cat", "Ann", "Bob" }, new[] { board.username [1].text, board.username [2].text, board.username [3].text });
		// Time cells are expected to end in an "s".
		Assert.EndsWith ("s", board.score [1].text);
		// After setLeaderboard, row 1 shows Bob again while the header still reads TIME.
		board.setLeaderboard ();
		Assert.Equal ("Bob", board.username [1].text);
		Assert.Equal ("TIME", board.score [0].text);
	}
}
