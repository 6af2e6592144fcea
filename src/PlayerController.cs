using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {
	public string Player_String;
	public int Player_Number;
	private Rigidbody2D physics;
	private float velocity_factor = 25.0f;

	// Use this for initialization
	void Start () {
		physics = GetComponent<Rigidbody2D>();
	}

	/// <summary>
	/// The short wait gives Score and Body time to run Start and assign their singletons before
	/// use.
	/// </summary>
	public IEnumerator Initialize() {
	    yield return new WaitForSeconds(.1f);

		// The guard keeps a player from being added twice to the dictionaries; the join screen's
		// preview monster may have added them already, so the tentacle joins its body's players anyway.
		if(!Score.score.kills_dictionary.ContainsKey(Player_String)) {
			Score.score.kills_dictionary.Add(Player_String, 0);
			Score.score.eats_dictionary.Add(Player_String, 0);

			Debug.Log("Adding players to dictionaries");
		}
		Body.body.players.Add(this);
	}

	void Update () {
		float horizontal_velocity = Input.GetAxis(Player_String+" Horizontal") * velocity_factor;
		float vertical_velocity = Input.GetAxis(Player_String+" Vertical") * velocity_factor;

		// Velocity is only set while input is held, so physics keeps the tentacle drifting when
		// the stick is released.
		if(horizontal_velocity != 0.0f || vertical_velocity != 0.0f){
			physics.velocity = new Vector2(horizontal_velocity, vertical_velocity);
		}
	}

	public void Colourize(){
		GameObject whole_tentacle = transform.parent.gameObject;
		SpriteRenderer[] sprites = whole_tentacle.GetComponentsInChildren<SpriteRenderer>();

		foreach(SpriteRenderer sprite in sprites){
			// Player numbers start at 1, so colour_list needs at least as many entries as the
			// highest player number.
			sprite.color = Score.score.colour_list[Player_Number-1];
		}
	}
}
