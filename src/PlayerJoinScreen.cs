using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class PlayerJoinScreen : MonoBehaviour {
	private bool[] players_joined;
	private bool finalized = false;
	List<GameObject> free_tentacles = new List<GameObject>(); //for final destruction
	/// <summary>
	/// Player axes "Player 1" through "Player 17" are polled, so the input manager must define
	/// every one of them.
	/// </summary>
	private int max_num_players = 17;
	// Use this for initialization
	void Start () {
		players_joined = new bool[max_num_players];
	}
	
	// Update is called once per frame
	void Update () {
		if(!finalized) {
			//Check to see if any player had pressed
			for(int i = 0; i < max_num_players; i++) {
				if(!players_joined[i]) {
					// Any movement on a player's axes joins that player. Joining is one-way until
					// the scene reloads.
					if(Input.GetAxis("Player "+(i+1)+" Horizontal") != 0 || Input.GetAxis("Player "+(i+1)+" Vertical") != 0){
						JoinPlayer(i+1);
					}
				}
			}
		}
	}
		
	//Keep track of the player joining, spawn their tentacle that is separate which they move around, bring them in upon selection
	public void JoinPlayer(int number){
		players_joined[number-1] = true;
		SpawnFreeMovingTentacle(number);
		Score.score.players_playing.Add(number);
	}

	//Spawn tentacle that can move around
	public void SpawnFreeMovingTentacle(int player_number){
		GameObject free_tentacle = (GameObject) Instantiate(Resources.Load("PlayerTentacle"));
		free_tentacle.name = "Player"+player_number + "Tentacle";
		PlayerController controller = free_tentacle.GetComponentInChildren<PlayerController>();
		controller.Player_String = "Player "+player_number;
		controller.Player_Number = player_number;
		controller.Colourize();
		// Free tentacles are spread 20 degrees apart by player number, on a radius of 10.
		free_tentacle.transform.position = CalculatePointOnCircle(player_number*20);

		//Disable hinge since it isn't connected
		GameObject segment_1 = free_tentacle.transform.FindChild("BodySegment").gameObject;
		// Deactivating the first segment removes its unconnected hinge, so the tentacle moves
		// freely.
		segment_1.SetActive(false);

		free_tentacles.Add(free_tentacle);
	}

	//Takes in angle in degrees
	public Vector2 CalculatePointOnCircle(float angle){
		float radius = 10.0f;
		float xPosition = radius * Mathf.Cos(angle * Mathf.PI / 180);
		float yPosition = radius * Mathf.Sin(angle * Mathf.PI / 180);
		return new Vector2(xPosition, yPosition);
	}

	//Clean up selection screen
	public void Finalize_Selection(){
		//Stop tentacles from moving around
		while(free_tentacles.Count > 0) {
			Destroy(free_tentacles[0]);
			free_tentacles.RemoveAt(0);
		}
		finalized = true;

		//Spawn cthulhu in the middle of screen and turn off his stuff so that he doesn't move during transition
		GameObject cthulhu = (GameObject) Instantiate(Resources.Load("Cthulhu"));
		cthulhu.transform.position = new Vector2(0, 0);
		// The spawner and the camera are switched off so the preview monster stays still and does
		// not replace the screen camera.
		GameObject.Find("Cthulhu(Clone)/BodyCenter/Spawner").SetActive(false);
		GameObject.Find("Cthulhu(Clone)/BodyCenter/Main Camera").SetActive(false);
	}

	//Load game scene
	public void Start_Game(){
		if(SelectedMode.selected_mode != null){
			Debug.Log("Loading selected level: "+SelectedMode.selected_mode.level_to_load);
			Application.LoadLevel(SelectedMode.selected_mode.level_to_load);
		} else {
			Debug.Log("Didn't find selected mode. Loading ObjectiveMode");
			Application.LoadLevel("ObjectiveMode");
		}
	}

	public void Back_To_Menu(){
		// Destroying the persistent Score lets the next join screen start with an empty player
		// list.
		Destroy(Score.score.gameObject);
		Application.LoadLevel("MainMenu");
	}
}
