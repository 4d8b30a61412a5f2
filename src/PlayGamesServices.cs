using UnityEngine;
using GooglePlayGames;

public class PlayGamesServices : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Registers Play Games as Social.Active so the Unity Social API goes through it.
		PlayGamesPlatform.Activate ();
	}
}
