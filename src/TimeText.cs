using UnityEngine;
using UnityEngine.UI;

public class TimeText : MonoBehaviour {
	private float screenHeight;
	// Use this for initialization
	void Start () {
		screenHeight = GameObject.FindGameObjectWithTag ("Canvas").GetComponent<RectTransform> ().rect.height;
	}
	
	// Update is called once per frame
	void Update () {

		// The int cast truncates to whole seconds, so 59.9 shows as 59.
		gameObject.GetComponent<Text> ().text = "Time: " + (int) (Scoring.time) + " seconds" + "\nBest Time: " + (int) Scoring.bestTime + " seconds";
		gameObject.GetComponent<Text> ().fontSize = (int) (screenHeight * 0.05f);
	
	}
}
