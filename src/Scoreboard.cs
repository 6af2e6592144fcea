/*
 * Runs the in-game HUD and round state, reachable as Scoreboard.scoreboard. Other scripts report
 * kills and eats with a tentacle object, and this class finds that tentacle's PlayerController
 * through its parent, then raises the per-player and total counts in Score.score. Each frame it
 * toggles pause on Escape, refreshes the kill and size text, keeps the largest size, and loads
 * Victory once every Objective-tagged object reports reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scoreboard : MonoBehaviour {
	[HideInInspector]
	public static Scoreboard scoreboard;

	public Text Kills_Text;
	public Text Size_Text;
	[HideInInspector]
	protected bool in_game = true;
	public GameObject[] objectives;

	public bool paused;
	public GameObject Pause_Menu;


	// Use this for initialization
	void Start () {
		scoreboard = this; //For singleton
		// Captured once at Start, so objectives spawned later are not counted.
		objectives = GameObject.FindGameObjectsWithTag("Objective");
	}

	public void RecordKill(GameObject tentacle_that_killed){
		// Searches the parent and all of its descendants, so any object under a tentacle's parent
		// resolves to that tentacle's controller.
		PlayerController player_that_killed = tentacle_that_killed.transform.parent.GetComponentInChildren<PlayerController>();
		if(player_that_killed != null){
			AddKill(player_that_killed.Player_String, 1);
		} else {
			Debug.Log("Couldn't find player");
		}
		// The total rises even when no player is found.
		Score.score.total_kills += 1;
	}

	public void AddKill(string player_name, int amount){
		// The key must already exist, or the indexer throws KeyNotFoundException.
		Score.score.kills_dictionary[player_name] = Score.score.kills_dictionary[player_name] + amount;

		Debug.Log(player_name + " has "+Score.score.kills_dictionary[player_name] + " kills");
	}

	public void RecordEat(GameObject tentacle_that_ate){
		PlayerController player_that_ate = tentacle_that_ate.transform.parent.GetComponentInChildren<PlayerController>();
		if(player_that_ate != null){
			AddEats(player_that_ate.Player_String, 1);
		} else {
			Debug.Log("Couldn't find player");
		}
		Score.score.total_eats += 1;
	}
	
	public void AddEats(string player_name, int amount){
		Score.score.eats_dictionary[player_name] = Score.score.eats_dictionary[player_name] + amount;
		
		Debug.Log(player_name + " has "+Score.score.eats_dictionary[player_name] + " corpses eaten");
	}

	public void TogglePause(){
		//If pause screen isn't up, put it up and pause game. Else, put it down and unpause.
		paused = !paused;
		Pause_Menu.SetActive(paused);
		if(paused){
			// A timeScale of 0 freezes physics and time-based motion until it is set back.
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}
	}

	// Update is called once per frame
	void Update () {
		//Check pause turn off
		if(in_game) {
			if (Input.GetKeyDown(KeyCode.Escape)) { 
				TogglePause();
			}
			else { //Only update text if not paused
				// This runs on every frame Escape is not pressed, including paused frames.
				Kills_Text.text = "Kills: " + Score.score.total_kills;
				Size_Text.text = "Size: " + System.Math.Round(Body.body.size, 1);
				Score.score.max_size = Mathf.Max(Score.score.max_size, Body.body.size);
			}
		}

		//Check to see if objectives are met
		if(objectives.Length > 0) {
			int objectives_met = 0;
			for(int i = 0; i < objectives.Length; i ++) {
				if(objectives[i].GetComponent<ObjectiveScript>().reached == true ) {
					objectives_met++;
				}
			}
			
			// A scene with no objectives skips this check, so it never reaches Victory from here.
			if(objectives_met == objectives.Length){
				Application.LoadLevel("Victory");
			}
		}
	}
}
