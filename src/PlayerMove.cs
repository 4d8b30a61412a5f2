/*
 * Moves the player in the Main and Menu scenes and raises difficulty over time. Update drains the
 * static waterLevel by one unit per four seconds and starts the run after a two-second delay. It
 * then raises gravity and retunes the droppers by Scoring.time; in the menu it instead slides the
 * player off the right edge. Finally Update moves the transform by velocity, which FixedUpdate
 * steers toward runningSpeed or back to baseSpeed. Other scripts read PlayerStart and waterLevel.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour {
	public static bool PlayerStart = false;
	private Vector3 velocity = Vector3.zero;
	public Vector3 runningSpeed;
	public Vector3 baseSpeed, resetSpeed;
	public bool forward, backwards, slidingPhysics;
	public GameObject Dropper1, Dropper2;
	public float leftBuffer = 0.03f, rightBuffer = 0.02f, slideAdjust = 1f;
	private bool[] difficultyTriggers;
	public bool MenuToLoadLevel;
	public bool reachedGoal;
	private float miniTimer, animTimer;
	/// <summary>
	/// The GUI gauges treat 15 as full.
	/// </summary>
	public static float waterLevel;
	private bool droppingWater;
	private Animator anim;
	// Use this for initialization
	void Start () {

		difficultyTriggers = new bool[8];

		for (int i = 0; i < difficultyTriggers.Length; i++) {
			difficultyTriggers[i] = false;
		}

		waterLevel = 0;
		anim = gameObject.GetComponent<Animator> ();

		if (Application.loadedLevelName.Equals ("Main")) {
			Dropper1.SetActive (false);
			Dropper2.SetActive (false);
			miniTimer = 0;
			animTimer = 0;
			PlayerStart = false;
			DropMotion.dead = false;
			droppingWater = false;
		} else if (Application.loadedLevelName.Equals ("Menu")) {
			MenuToLoadLevel = false;
			reachedGoal = false;
		}
		Time.timeScale = 1;
		Physics2D.gravity = new Vector2 (0, -9f);
	}
	
	// Update is called once per frame
	void Update () {
		CheckExit ();
		if (Application.loadedLevelName.Equals ("Main")) {

			if (waterLevel > 0f) {

				if (!droppingWater) {
					// miniTimer restarts when a drain cycle begins, so each unit takes a full four
					// seconds: a level of 3 empties in about 12 s. The same timer also counts the
					// start delay below.
					miniTimer = 0f;
				}
				droppingWater = true;
				miniTimer += Time.deltaTime;
				if (miniTimer >= 4) {
					droppingWater = false;
					waterLevel--;
				}
			} else {
				droppingWater = false;
			}

			if (!PlayerStart) { //start the player after 2 seconds
				miniTimer += Time.deltaTime;
				if (miniTimer >= 2) {
					PlayerStart = true;
				}
			} else {
				TimeBasedStart ();
				Dropper1.SetActive (true);	//Player has started, so start dropper1.
			}
		} else if (Application.loadedLevelName.Equals ("Menu")) {
			if (MenuToLoadLevel) {
				// Velocity is zeroed so the shared move step below does not fight the lerp.
				velocity = Vector3.zero;
				Camera mainCam = Camera.main;
				Vector3 screenEdgeWorld = new Vector3 (0, 0, 10);
				// World x of the top-right screen corner at depth 10, minus the camera's x: half
				// the visible width at that depth.
				float cameraWidth = mainCam.ScreenToWorldPoint (new Vector3 (mainCam.pixelWidth, mainCam.pixelHeight) + screenEdgeWorld).x - mainCam.transform.position.x;
				Vector3 rightEndPoint = new Vector3 (mainCam.transform.position.x + cameraWidth + gameObject.GetComponent<BoxCollider2D>().bounds.size.x, transform.position.y, transform.position.z);				
				float distanceToCover = rightEndPoint.x - transform.position.x;
				// Covers a fixed share of the remaining gap each frame, so movement slows near the
				// end. The target lies one collider width past the right edge, and reachedGoal is
				// set once under 1.3 units remain.
				transform.position = Vector3.Lerp (transform.position, rightEndPoint, Time.deltaTime * 8f);
				
				if (distanceToCover <= 1.3f) {
					reachedGoal = true;
				}
			} else {
				velocity = baseSpeed;
			}
		}
		
		
		transform.position += velocity * Time.deltaTime;
		
		anim.SetFloat ("Soakedness", waterLevel);
		anim.speed = 1f;
		if (anim.GetBool ("DropHitPlayer")) {
			animTimer += Time.deltaTime;
			// Clears the hit flag 0.5 s after it is seen set; the timer only runs while the flag
			// is true.
			if (animTimer >= .5f) {
				anim.SetBool ("DropHitPlayer", false);
				animTimer = 0;
			}
		}
	}
	
	void FixedUpdate(){
		UpdateVelocity ();
	}

	void TimeBasedStart(){
		if (Scoring.time >= 60f) {
			// Gravity grows by 1 for each minute past 60 s: at 120 s it is -10.
			Physics2D.gravity = new Vector2(0f, -9f-(Scoring.time-60f)/60f);
		}
		// At most one change fires per frame, checked from the latest threshold down. In normal
		// play time rises steadily, so the changes fire in order. If several thresholds have
		// already passed, the highest fires first and the lower ones follow on later frames,
		// overwriting the same settings.
		if(!difficultyTriggers[7] && Scoring.time >= 120){
			Dropper2.GetComponent<DropperTracking>().setThreshold(0.6f, 0.4f);
			Dropper1.GetComponent<DropperTracking>().setThreshold(0.6f, 0.4f);
			Dropper2.GetComponent<DropperTracking>().setPauseTime(0.15f, 0.05f);
			Dropper1.GetComponent<DropperTracking>().setPauseTime(0.15f, 0.05f);
			difficultyTriggers[7] = true;
		} else if(!difficultyTriggers[6] && Scoring.time >= 105){
			Dropper2.GetComponent<DropperTracking>().setThreshold(0.5f, 0.3f);
			difficultyTriggers[6] = true;
		} else if(!difficultyTriggers[5] && Scoring.time >=90){
			Dropper1.GetComponent<DropperTracking>().setThreshold(0.5f, 0.3f);
			difficultyTriggers[5] = true;
		} else if(!difficultyTriggers[4] && Scoring.time >= 75){
			Dropper2.GetComponent<DropperTracking>().setPauseTime(0.2f, 0.1f);
			difficultyTriggers[4] = true;
		} else if(!difficultyTriggers[3] && Scoring.time >= 60){
			Dropper2.GetComponent<DropperTracking>().setPauseTime(0.3f, 0.1f);
			difficultyTriggers[3] = true;
		} else if(!difficultyTriggers[2] && Scoring.time >= 45){
			Dropper1.GetComponent<DropperTracking>().setPauseTime(0.2f, 0.1f);
			difficultyTriggers[2] = true;
		} else if(!difficultyTriggers[1] && Scoring.time >= 30){
			Dropper1.GetComponent<DropperTracking>().setPauseTime(0.3f, 0.1f);
			difficultyTriggers[1] = true;
		} else if(!difficultyTriggers[0] && Scoring.time >= 15){
			Dropper2.SetActive(true);
			difficultyTriggers[0] = true;
		} else {
			// Runs on every frame where no change fires, so the speeds are reapplied almost
			// continuously.
			Dropper1.GetComponent<DropperTracking>().setSpeed(5f, 6f);
			Dropper2.GetComponent<DropperTracking>().setSpeed(4f, 5f);
		}
	}

	void CheckExit()
	{
		// GetKey is true for as long as the key is held, so pausing repeats every frame while it
		// is down. Only where the Pause button is drawn: in the start delay or under the curtain no
		// Resume is drawn and the frozen timers would never run out.
		if (Application.loadedLevelName.Equals("Main") && PlayerStart && !DropMotion.dead && Input.GetKey(KeyCode.Escape))
		{
					Time.timeScale = 0;
					PauseButton.pauseScreen = "Pause";
		}
		if (Application.loadedLevelName.Equals ("Menu")&& Input.GetKey(KeyCode.Escape)) {

				Application.Quit();

		}
	}
	
	void UpdateVelocity(){
		// Called from FixedUpdate, where Time.deltaTime is the fixed step. Acceleration stops once
		// x reaches runningSpeed.x, possibly one step past it.
		if (forward && velocity.x < runningSpeed.x)
			velocity = velocity + runningSpeed * Time.deltaTime;
		if (backwards && velocity.x > -runningSpeed.x)
			velocity = velocity - runningSpeed * Time.deltaTime;
		// Equals compares exactly, so the return toward baseSpeed runs on every tick until the
		// vectors match exactly.
		if (!velocity.Equals(baseSpeed) && !forward && !backwards) {
			if(!slidingPhysics){
				if (velocity.x < baseSpeed.x)
					velocity = velocity + resetSpeed * Time.deltaTime;
				else
					velocity = velocity - resetSpeed * Time.deltaTime;
			} else {
				// Example: x of 4 easing toward a base of 1, with slideAdjust 1 and a 0.02 step,
				// gives 3.94. baseSpeed then adopts velocity's y, so only x and z are pulled back.
				velocity=Vector3.Lerp(velocity, baseSpeed, slideAdjust*Time.deltaTime);
				baseSpeed=new Vector3(baseSpeed.x, velocity.y, baseSpeed.z);
			}
		}
	}
	
	public void UpdateVelocity(Vector3 newVelocity){
		// Replaces velocity outright; the next FixedUpdate steers from this value.
		velocity = newVelocity;
	}
	
	void OnCollisionEnter2D(Collision2D col){
		Vector3 change = Vector3.zero;
		if (col.gameObject.tag == "LeftWall") {
			// Pushes two units per second away from the wall, relative to baseSpeed. With no
			// direction held, UpdateVelocity then eases it back.
			change = new Vector3 (2, 0, 0);
			velocity = baseSpeed + change;
		}
		else if (col.gameObject.tag == "RightWall"){
			change = new Vector3 (-2, 0, 0);
			velocity = baseSpeed + change;
		}
	}
}
