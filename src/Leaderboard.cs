/*
 * Lays out a six-row table of rank, name, score and date text fields in proportion to the canvas,
 * then fills rows one to five from the HighScores lists. Row zero is a header and is never filled
 * from the lists. updateBoard picks the time list or the score list by the static showTime flag
 * and relabels the header's score cell to match. setLeaderboard always shows scores and leaves the
 * header as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class Leaderboard : MonoBehaviour {
	private float screenWidth, screenHeight;
	private RectTransform rt;
	/// <summary>
	/// Each array is indexed by row, 0 being the header. All six entries of all four arrays must
	/// reference a Text, or Start and the fill methods throw.
	/// </summary>
	public Text[] rank = new Text[6], username = new Text[6], score = new Text[6], date = new Text[6];
	
	public static bool showTime = true;

	// Use this for initialization
	void Start () {
		screenWidth = GameObject.FindGameObjectWithTag ("Canvas").GetComponent<RectTransform> ().rect.width;
		screenHeight = GameObject.FindGameObjectWithTag ("Canvas").GetComponent<RectTransform> ().rect.height;

		for (int i = 0; i < 6; i++) {
			rank [i].gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(screenWidth * 0.075f, screenHeight * 0.05f);
			// Rows step down by 0.075 of the canvas height, starting 1.85 steps above centre: at
			// height 1000, row 0 sits at y 138.75 and row 5 at -236.25.
			rank [i].gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-screenWidth * (0.35f), screenHeight * 0.075f * (1.85f - i));
		}
		
		for (int i = 0; i < 6; i++) {
			username [i].gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(screenWidth * 0.45f, screenHeight * 0.05f);
			username [i].gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-screenWidth * (0.075f), screenHeight * 0.075f * (1.85f - i));
		}
		
		for (int i = 0; i < 6; i++) {
			score [i].gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(screenWidth * 0.075f, screenHeight * 0.05f);
			score [i].gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(screenWidth * (0.2f), screenHeight * 0.075f * (1.85f - i));
		}
		
		for (int i = 0; i < 6; i++) {
			date [i].gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(screenWidth * 0.125f, screenHeight * 0.05f);
			date [i].gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(screenWidth * (0.325f), screenHeight * 0.075f * (1.85f - i));
		}
	}

	public void updateBoard(){
		if (showTime) {
			// Row i shows entry i-1, so the list needs at least five entries.
			for (int i = 1; i < 6; i++) {
				username[i].text = HighScores.hightimesList[i-1].username;
				score [i].text = ""+ HighScores.hightimesList [i-1].time +"s";
				date[i].text = HighScores.hightimesList[i-1].date;
			}
			score [0].text = "TIME";
		}
		else{
			for(int i = 1; i < 6; i++){
				username[i].text = HighScores.highscoresList[i-1].username;
				score[i].text = "" + HighScores.highscoresList[i-1].score;
				date[i].text = HighScores.highscoresList[i-1].date;
			}
			score[0].text = "SCORE";
		}
	}
	public void setLeaderboard(){
		for (int i = 1; i < 6; i++) {
			username[i].text = HighScores.highscoresList[i-1].username;
			score [i].text = ""+ HighScores.highscoresList [i-1].score;
			date[i].text = HighScores.highscoresList[i-1].date;
		}
	}
}
