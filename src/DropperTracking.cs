using UnityEngine;

/// <summary>
/// Moves overhead towards the player's x and releases a drop once close enough, then stands still
/// before tracking again. Speed, threshold and pause time are each drawn anew from a range.
/// </summary>
public class DropperTracking : MonoBehaviour {
	public GameObject player, drop;
	// Random.Range draws between the two numbers. Speed is set by PlayerMove every frame.
	public Vector2 speed, threshold = new Vector2 (0.4f, 0.2f), pauseTime = new Vector2 (0.4f, 0.2f);
	private float pauseTimer;

	// Update is called once per frame
	void Update () {
		if (pauseTimer > 0) {
			pauseTimer -= Time.deltaTime;
			return;
		}
		float playerX = player.transform.position.x;
		if (Mathf.Abs (playerX - transform.position.x) <= Random.Range (threshold.x, threshold.y)) {
			Instantiate (drop, transform.position, Quaternion.identity);
			pauseTimer = Random.Range (pauseTime.x, pauseTime.y);
		} else {
			float x = Mathf.MoveTowards (transform.position.x, playerX, Random.Range (speed.x, speed.y) * Time.deltaTime);
			transform.position = new Vector3 (x, transform.position.y, transform.position.z);
		}
	}

	public void setSpeed (float a, float b) {
		speed = new Vector2 (a, b);
	}

	public void setThreshold (float a, float b) {
		threshold = new Vector2 (a, b);
	}

	public void setPauseTime (float a, float b) {
		pauseTime = new Vector2 (a, b);
	}
}
