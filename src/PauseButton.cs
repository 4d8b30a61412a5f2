/*
 * Draws the soak gauge, the pause menu and the game-over screen with immediate-mode GUI. The
 * static pauseScreen string drives the state: it moves from Game to Pause and back, and to
 * GameOver once the end curtain finishes. Inspector rects are given as fractions of the screen,
 * mostly around a centre point, and Start converts them to pixel rects with a top-left origin.
 * Update moves the gauge marker with PlayerMove.waterLevel and, after DropMotion.dead, slides the
 * curtain down before freezing time. OnGUI renders whichever state is current.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {
	
	public GUISkin menuSkin;
	/// <summary>
	/// Given as centre x, centre y, width and height in screen fractions, and converted to pixels
	/// in Start.
	/// </summary>
	public Rect menuButton;
	public static string pauseScreen;
	private Rect menuButtonNormalized;
	public Rect resumeButton;
	private Rect resumeButtonNormalized;
	public Rect quitButton;
	private Rect quitButtonNormalized;
	public Rect gaugeBar;
	private Rect gaugeMarker;
	/// <summary>
	/// Full width and one screen tall. With y 0, its pixel rect spans from one screen height above
	/// the top down to the top edge, so it stays out of view until death.
	/// </summary>
	private Rect endCurtain = new Rect(0.5f, 0, 1f, 1f);
	public float curtainTime = 0.75f;
	private Rect gaugeBarNormalized, gaugeMarkerNormalized, endCurtainNormalized, timeTextNormalized, scoreTextNormalized;
	public Texture2D barTexture, markerTexture, defaultBackground;
	private float saturationLevel;
	private Rect timeText = new Rect(0.05f, 0.75f, 0.4f, 0.2f);
	private Rect scoreText = new Rect(0.95f, 0.75f, 0.4f, 0.2f);
	public static bool curtainDone;
	private float curtainTimer;

	// Use this for initialization
	void Start () {
		curtainDone = false;
		curtainTimer = 0f;
		saturationLevel = 0f;
		pauseScreen = "Game";
		
		menuButtonNormalized = new Rect ((menuButton.x - menuButton.width * 0.5f) * Screen.width, (menuButton.y - menuButton.height * 0.5f) * Screen.height, menuButton.width * Screen.width, menuButton.height * Screen.height);
		
		resumeButtonNormalized = new Rect ((resumeButton.x - resumeButton.width * 0.5f) * Screen.width, (resumeButton.y - resumeButton.height * 0.5f) * Screen.height, resumeButton.width * Screen.width, resumeButton.height * Screen.height);
		
		// Kept in screen fractions: 1.5 times the bar's width and one sixteenth of its height.
		gaugeMarker = new Rect (0, 0, gaugeBar.width*1.5f, gaugeBar.height/16);
		
		quitButtonNormalized = new Rect ((quitButton.x - quitButton.width * 0.5f) * Screen.width, (quitButton.y - quitButton.height * 0.5f) * Screen.height, quitButton.width * Screen.width, quitButton.height * Screen.height);
		
		gaugeBarNormalized = new Rect ((gaugeBar.x - gaugeBar.width * 0.5f) * Screen.width, (gaugeBar.y - gaugeBar.height * 0.5f) * Screen.height, gaugeBar.width * Screen.width, gaugeBar.height * Screen.height);
		
		gaugeMarkerNormalized = new Rect ((gaugeBar.x - gaugeMarker.width * 0.5f) * Screen.width, (gaugeBar.y + gaugeBar.height * 0.5f - gaugeMarker.height) * Screen.height, gaugeMarker.width * Screen.width, gaugeMarker.height * Screen.height);
		
		endCurtainNormalized = new Rect ((endCurtain.x - endCurtain.width * 0.5f) * Screen.width, (endCurtain.y - endCurtain.height) * Screen.height, endCurtain.width * Screen.width, endCurtain.height * Screen.height);
		
		timeTextNormalized = new Rect (timeText.x * Screen.width, (timeText.y - timeText.height * 0.5f) * Screen.height, timeText.width * Screen.width, timeText.height * Screen.height);
		
		// scoreText's x marks its right edge, while timeText's x marks its left edge.
		scoreTextNormalized = new Rect ((scoreText.x - scoreText.width) * Screen.width, (scoreText.y - scoreText.height * 0.5f) * Screen.height, scoreText.width * Screen.width, scoreText.height * Screen.height);
		
	}
	
	// Update is called once per frame
	void Update () {
		if (curtainDone) {
			Time.timeScale = 0;
			pauseScreen = "GameOver";
		}

		// Clamped to 15 so the marker rises at most 15/16 of the bar; at that level the marker's
		// top meets the bar's top edge.
		saturationLevel = PlayerMove.waterLevel;
		if (saturationLevel > 15f) {
			saturationLevel = 15f;
		}
		
		gaugeMarkerNormalized = new Rect ((gaugeBar.x - gaugeMarker.width * 0.5f) * Screen.width, (gaugeBar.y + gaugeBar.height * 0.5f - gaugeMarker.height - saturationLevel / 16f * gaugeBar.height) * Screen.height, gaugeMarker.width * Screen.width, gaugeMarker.height * Screen.height);
		if (DropMotion.dead) {
			if(curtainTimer < curtainTime){
				// Slides from one screen height above to 0 over curtainTime, then holds until 1.2
				// times curtainTime. After that it sets curtainDone, and the next Update freezes
				// time. With the default 0.75 s, the slide ends at 0.75 s and the hold at 0.9 s.
				endCurtainNormalized = new Rect((endCurtain.x-endCurtain.width*0.5f)* Screen.width, (curtainTimer/curtainTime-1) * Screen.height, endCurtain.width * Screen.width, endCurtain.height * Screen.height);
			} else if(curtainTimer > curtainTime*1.2f){
				curtainDone = true;
			} else {
				endCurtainNormalized = new Rect((endCurtain.x-endCurtain.width*0.5f)* Screen.width, 0, endCurtain.width * Screen.width, endCurtain.height * Screen.height);
			}
			curtainTimer += Time.deltaTime;
		}
	}
	
	void OnGUI(){
		// Gauge and pause controls show only while the run is live. The Escape key in PlayerMove
		// can also set Pause.
		if (PlayerMove.PlayerStart && !DropMotion.dead) {
			GUI.DrawTexture (gaugeBarNormalized, barTexture, ScaleMode.StretchToFill);
			GUI.DrawTexture (gaugeMarkerNormalized, markerTexture, ScaleMode.StretchToFill);
			if (pauseScreen.Equals ("Game")) {
				// Font size is set on the shared skin before each group of buttons, because the
				// pause and game-over screens use a larger size.
				GUI.skin.button.fontSize = (int)(Screen.height*0.05f);
				if (GUI.Button (menuButtonNormalized, "Pause")) {
					Time.timeScale = 0;
					pauseScreen = "Pause";
				}
			} else if (pauseScreen.Equals ("Pause")) {
				GUI.skin.button.fontSize = (int)(Screen.height*0.1f);
				if (GUI.Button (resumeButtonNormalized, "Resume")) {
					pauseScreen = "Game";
					Time.timeScale = 1;
				}
				if (GUI.Button (quitButtonNormalized, "Quit")) {
					Application.LoadLevel ("Menu");
				}
			}
		}
		// The curtain box is drawn every frame but stays off screen until death.
		GUI.skin.box.normal.background = markerTexture;
		GUI.skin.box.fontSize = (int)(Screen.height*0.15f);
		if (!curtainDone) {
			GUI.skin.box.alignment = TextAnchor.MiddleCenter;
			GUI.Box (endCurtainNormalized, "Game Over");
		} else {
			GUI.skin.box.alignment = TextAnchor.UpperCenter;
			GUI.Box (endCurtainNormalized, "[Ads Here?]");
		}
		if (pauseScreen.Equals ("GameOver")) {
			GUI.skin.button.fontSize = (int)(Screen.height*0.1f);
			if (GUI.Button (resumeButtonNormalized, "Play Again")) {
				// Time.timeScale persists across scene loads, so it is restored before reloading.
				Time.timeScale = 1;
				Application.LoadLevel ("Main");
			}
			if (GUI.Button (quitButtonNormalized, "Quit")) {
				Application.LoadLevel ("Menu");
			}
			GUI.skin.box.normal.background = defaultBackground;
			GUI.skin.box.fontSize = (int)(Screen.height*0.05f);
			GUI.skin.box.alignment = TextAnchor.LowerRight;
			GUI.Box (scoreTextNormalized, "Score: " + Scoring.score + "\nHigh Score: " + Scoring.highScore);
			GUI.skin.box.alignment = TextAnchor.LowerLeft;
			GUI.Box (timeTextNormalized, "Time: " + (int)Scoring.time + " seconds" + "\nBest Time: " + (int)Scoring.bestTime + " seconds");
		}
	}
}
