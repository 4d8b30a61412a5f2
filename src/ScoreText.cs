using UnityEngine;
using UnityEngine.UI;

public class ScoreText : MonoBehaviour {
	private float screenHeight;
	// Use this for initialization
	void Start () {
		screenHeight = GameObject.FindGameObjectWithTag ("Canvas").GetComponent<RectTransform> ().rect.height;
	}
	
	// Update is called once per frame
	void Update () {
		// Both lines are reapplied every frame. The font is 5% of canvas height, for example 96 on
		// a 1920-high canvas.
		gameObject.GetComponent<Text> ().text = "Score: " + Scoring.score + "\nBest Score: " + Scoring.highScore;
		gameObject.GetComponent<Text> ().fontSize = (int) (screenHeight * 0.05f);
	}
}
