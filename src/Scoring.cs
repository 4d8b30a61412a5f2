/*
 * Keeps the score and run time, timing only while the run is live, and raises the high score and
 * best time as they are beaten. Both records are loaded from PlayerPrefs at start and saved on
 * destroy.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames;

public class Scoring : MonoBehaviour {
	public static int score, highScore;
	public static float time, bestTime;
	// Use this for initialization
	void Start () {
		score = 0;
		time = 0;
		highScore = PlayerPrefs.GetInt ("High Score", 0);
		bestTime = PlayerPrefs.GetFloat ("Best Time", 0);
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerMove.PlayerStart && !DropMotion.dead)
			time += Time.deltaTime;
		if (highScore < score)
			highScore = score;
		if (bestTime < time)
			bestTime = time;
	}
	
	void OnDestroy(){
		
		PlayerPrefs.SetInt ("High Score", highScore);
		PlayerPrefs.SetFloat ("Best Time", bestTime);
		PlayerPrefs.Save ();
		
		
	}
}
