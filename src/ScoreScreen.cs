/*
 * Fills the results screen once on Start from Score.score. It writes a totals line, then one
 * coloured line per player, found at DialogueCanvas/PlayerN, then hides the unused labels.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScoreScreen : MonoBehaviour {
	public Text totals_text;

	// Use this for initialization
	void Start () {
		PopulateTextFields();
	}

	public void PopulateTextFields(){
		totals_text.text = "Total Kills: "+Score.score.total_kills + "     Total Eaten: " + Score.score.total_eats;
		foreach(int player in Score.score.players_playing) {
			Text score_text = GameObject.Find("DialogueCanvas/Player"+player).GetComponent<Text>();
			// The indexers throw if a player's key was never added; PlayerController.Initialize
			// adds those keys.
			score_text.text = "Kills: "+Score.score.kills_dictionary["Player "+player] + "   Eaten: " + Score.score.eats_dictionary["Player "+player];
			score_text.color = Score.score.colour_list[player-1];
		}

		for(int i = 1; i <= 30; i++ ) {
			GameObject player_score_text = GameObject.Find("DialogueCanvas/Player"+i);
			if(player_score_text != null) {
				Text score_text = player_score_text.GetComponent<Text>();
				// Labels that still hold their default text belong to numbers that did not play;
				// only Player1 to Player30 are checked.
				if(score_text.text == "New Text") {
					player_score_text.SetActive(false);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
