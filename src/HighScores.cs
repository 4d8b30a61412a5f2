using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The five best runs by score and by time, best first, kept in PlayerPrefs for the leaderboard.
/// Empty entries fill the lists while fewer than five runs are known.
/// </summary>
public class HighScores : MonoBehaviour {
	public class Entry {
		public string username = "", date = "";
		public int score, time;
	}

	public static List<Entry> highscoresList, hightimesList;

	// Use this for initialization
	void Start () {
		Load ();
	}

	static void Load () {
		highscoresList = Load ("Score");
		hightimesList = Load ("Time");
	}

	static List<Entry> Load (string list) {
		List<Entry> entries = new List<Entry> ();
		for (int i = 0; i < 5; i++) {
			Entry entry = new Entry ();
			entry.username = PlayerPrefs.GetString (list + i + "Name", "");
			entry.score = PlayerPrefs.GetInt (list + i + "Score", 0);
			entry.time = PlayerPrefs.GetInt (list + i + "Time", 0);
			entry.date = PlayerPrefs.GetString (list + i + "Date", "");
			entries.Add (entry);
		}
		return entries;
	}

	static void Save (List<Entry> entries, string list) {
		for (int i = 0; i < 5; i++) {
			PlayerPrefs.SetString (list + i + "Name", entries [i].username);
			PlayerPrefs.SetInt (list + i + "Score", entries [i].score);
			PlayerPrefs.SetInt (list + i + "Time", entries [i].time);
			PlayerPrefs.SetString (list + i + "Date", entries [i].date);
		}
	}

	/// <summary>
	/// Adds the run that just ended to both lists. Called once, when DropMotion.dead is set.
	/// </summary>
	public static void Record () {
		Load ();
		Entry run = new Entry ();
		run.username = PlayerPrefs.GetString ("Username", "");
		run.score = Scoring.score;
		run.time = (int)Scoring.time;
		run.date = System.DateTime.Now.ToString ("dd/MM/yy");
		Insert (highscoresList, run, false);
		Insert (hightimesList, run, true);
		Save (highscoresList, "Score");
		Save (hightimesList, "Time");
		PlayerPrefs.Save ();
	}

	// An empty entry has no date. A run goes below those it ties and above every empty entry.
	static void Insert (List<Entry> entries, Entry run, bool byTime) {
		int i = 0;
		while (i < 5 && entries [i].date != "" && (byTime ? entries [i].time >= run.time : entries [i].score >= run.score))
			i++;
		entries.Insert (i, run);
		entries.RemoveAt (5);
	}
}
