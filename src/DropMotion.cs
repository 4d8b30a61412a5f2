using UnityEngine;

/// <summary>
/// A falling drop. Hitting the player soaks it one level; reaching the ground instead scores a
/// dodge.
/// </summary>
public class DropMotion : MonoBehaviour {
	// The player is soaked through and the run is over.
	public static bool dead;
	private Vector3 velocity;
	private bool hitPlayer;

	// Update is called once per frame
	void Update () {
		// Gravity is global, so PlayerMove's ramp makes drops fall faster too.
		velocity.y += Physics2D.gravity.y * Time.deltaTime;
		transform.position += velocity * Time.deltaTime;
	}

	void OnCollisionEnter2D (Collision2D col) {
		if (col.gameObject.tag == "Player") {
			hitPlayer = true;
			PlayerMove.waterLevel++;
			col.gameObject.GetComponent<Animator> ().SetBool ("DropHitPlayer", true);
			// 15 fills the soak bar. The run is recorded once, when it ends.
			if (PlayerMove.waterLevel >= 15 && !dead) {
				dead = true;
				HighScores.Record ();
			}
			Destroy (gameObject);
		} else if (col.gameObject.tag == "Ground" && !hitPlayer) {
			if (!dead)
				Scoring.score++;
			Destroy (gameObject);
		}
	}
}
