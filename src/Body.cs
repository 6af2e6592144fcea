/*
 * Acts as the monster's body, reachable as Body.body. Start reads the joined players from
 * Score.score, or creates a Score holding players 1 to 4 when none exists, and spawns one tentacle
 * per player around its circle collider, hinged to the BodyCenter rigidbody. ChangeSize handles
 * all growth and damage: it picks an animation and sound, caps size at 9, rescales the listed
 * tentacles and the camera zoom, and ends the game once size falls to a quarter of its start.
 * Bullets hurt it through collisions every time, but through triggers only after a frame-counted
 * cooldown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class Body : MonoBehaviour {
	//Singleton
	[HideInInspector]
	public static Body body;

	//Size
	public float size;
	/// <summary>
	/// Set in Start to a quarter of the starting x scale, so a starting scale of 2 gives 0.5.
	/// </summary>
	private float death_size_threshold;

	/// <summary>
	/// Counts frames since the last trigger hit. With explosionImmunity at 60, a second trigger hit
	/// within 60 frames is ignored.
	/// </summary>
	private int explosionCounter;
	public int explosionImmunity = 60;

	//Camera bogaloo
	public Camera cam;

	//Nice sounds
	public SoundManager soundManager;
	private Animator animator;

	//Tentacles
	public int number_of_tentacles = 4;
	/// <summary>
	/// Filled by each tentacle's PlayerController.Initialize after its 0.1 second wait, not by
	/// SpawnTentacle. ChangeSize rescales only the tentacles listed here.
	/// </summary>
	[HideInInspector]
	public List<PlayerController> players = new List<PlayerController>();

	void Start () {
		// Other scripts reach the body through this static, so nothing may use Body.body before
		// this Start runs.
		body = this; //For singleton

		// size mirrors the x scale, and ChangeSize writes it back into x and y.
		size = transform.localScale.x;
		death_size_threshold = size / 4;
		animator = GetComponent<Animator>();
		soundManager = GetComponentInChildren<SoundManager>();

		if (Score.score != null) {
			// The joined count replaces the inspector value so that the angle step matches the
			// number of players.
			number_of_tentacles = Score.score.players_playing.Count;

			//Assign tentacle inputs based on number of tentacles, whether synced or not
			int count = 0;
			foreach(int p in Score.score.players_playing){
				// Tentacles are spread evenly: with 7 the step is 51.43 degrees.
				float angle = (360.0f / (number_of_tentacles)) * count;
				Vector2 position = CalculatePointOnCircle(angle);
				Debug.Log("Player "+p+" "+position+" using angle "+angle);
				SpawnTentacle(p, position);
				count++;
			}
		}
		else {
			Debug.Log("Debug mode");
			//Debug mode (no score object found)

			GameObject score_object = (GameObject) Instantiate(Resources.Load("Score"));
			// Assigned here at once, rather than waiting for Score.Start, so the lines below can
			// use it in this same call.
			Score.score = score_object.GetComponent<Score>();
			Score.score.players_playing.Add(1);
			Score.score.players_playing.Add(2);
			Score.score.players_playing.Add(3);
			Score.score.players_playing.Add(4);
			// Four players give angles 0, 90, 180 and 270 degrees.
			number_of_tentacles = 4;
			int count = 0;
			foreach(int p in Score.score.players_playing){
				float angle = (360.0f / (number_of_tentacles)) * count;
				Vector2 position = CalculatePointOnCircle(angle);
				Debug.Log("Player "+p+" "+position+" using angle "+angle);
				SpawnTentacle(p, position);
				count++;
			}
		}
	}

	//Assign input keys and then spawn tentacle at attachment point given
	public void SpawnTentacle(int player_number, Vector2 attachment_point){
		// The prefab must hold a BodySegment child with a HingeJoint2D, and a PlayerController
		// somewhere in its children.
		GameObject tentacle = (GameObject) Instantiate(Resources.Load("PlayerTentacle"));
		tentacle.name = "Player"+player_number + "Tentacle";
		// The spawn spot is ten times the circle point, so (0.5, 0) becomes (5, 0). The hinge set
		// below joins it at the unscaled point.
		tentacle.transform.position = attachment_point*10;
		PlayerController controller = tentacle.GetComponentInChildren<PlayerController>();

		controller.Player_String = "Player "+player_number;
		controller.Player_Number = player_number;
		controller.Colourize();

		// The coroutine belongs to this Body, so it stops if this Body is disabled or destroyed.
		StartCoroutine(controller.Initialize());

		GameObject segment_1 = tentacle.transform.FindChild("BodySegment").gameObject;
		HingeJoint2D segment_1_hinge = segment_1.GetComponent<HingeJoint2D>();
		// A monster placed in the scene is named Cthulhu, while one spawned from Resources is
		// Cthulhu(Clone). One of the two must exist.
		GameObject body_center = GameObject.Find("Cthulhu/BodyCenter");
		if(body_center == null){
			body_center = GameObject.Find("Cthulhu(Clone)/BodyCenter");
		}
		segment_1_hinge.connectedBody = body_center.GetComponent<Rigidbody2D>();
		// connectedAnchor is in BodyCenter's local space, so the unscaled circle point is used
		// here.
		segment_1_hinge.connectedAnchor = attachment_point;

		GameObject cthulhu_sprite = GameObject.Find("Cthulhu");
		if(cthulhu_sprite != null) {
			tentacle.transform.parent = cthulhu_sprite.transform;
		}
		else {
			tentacle.transform.parent = GameObject.Find("Cthulhu(Clone)").transform;
		}	
	}

	/// <summary>
	/// Turns degrees into a point on the collider's local radius. With radius 0.5 and 90 degrees
	/// this gives about (0, 0.5).
	/// </summary>
	public Vector2 CalculatePointOnCircle(float angle){
		float radius = gameObject.GetComponent<CircleCollider2D>().radius;
		float xPosition = radius * Mathf.Cos(angle * Mathf.PI / 180);
		float yPosition = radius * Mathf.Sin(angle * Mathf.PI / 180);
		return new Vector2(xPosition, yPosition);
	}

	void Update () {
		explosionCounter = explosionCounter + 1;
	}

	/// <summary>
	/// Positive amounts count as eating. Zero and negative amounts count as hits, so zero plays the
	/// small hit.
	/// </summary>
	public void ChangeSize(float amount){
			if (amount > 0.0f) {
				Eating (amount);
			}
			else {
				GettingHit (-amount);
			}

		// Only the top is capped here, and CheckGameOver handles the bottom. The tentacles below
		// still receive the full amount.
		size = Mathf.Min(amount + size, 9.0f);
		transform.localScale = new Vector3(size, size, 5);

		//Change size of player tentacles accordingly
		foreach(var player in players){
			Vector3 player_size = player.transform.parent.localScale;
			player_size.x += amount;
			player_size.y += amount;
			player_size.z += amount;
			player.transform.parent.localScale = player_size;
		}
		// Size 2 gives a zoom of 30. Size below 1 gives 15, and size above about 2.67 gives 40.
		SmoothCameraChange.smooth_cam.ChangeZoom(Mathf.Clamp(transform.localScale.x * 15.0f, 15.0f, 40.0f));

		CheckGameOver();

	}

	public void CheckGameOver(){
		// The check is inclusive: a size exactly at the threshold also loses.
		if(size <= death_size_threshold) {
			GameOver();
		}
	}

	public void GameOver(){
		Debug.Log("GAME OVER!!!!");
		// Restores normal time in case Scoreboard.TogglePause left it at 0.
		Time.timeScale = 1.0f;
		Application.LoadLevel("Lose");

	}

	private void OnCollisionEnter2D(Collision2D collision){
		// The bullet is destroyed even when it has no BulletScript.
		if(collision.gameObject.tag == "Bullet"){
			BulletScript bullet = collision.gameObject.GetComponent<BulletScript>();

			if(bullet != null){
				ChangeSize(-bullet.damage);

				AudioSource[] damageTakenSounds = gameObject.GetComponents<AudioSource>();
				// The body must carry at least three AudioSources, and the third is the damage
				// sound.
				soundManager.PlaySound(damageTakenSounds[2]);
			}

			Destroy(collision.gameObject);
		}
	}

	private void OnTriggerEnter2D(Collider2D collision){
		// The bullet is not destroyed on this path.
		if(collision.gameObject.tag == "Bullet" && explosionCounter > explosionImmunity){
			explosionCounter = 0;

			BulletScript bullet = collision.gameObject.GetComponent<BulletScript>();

			if(bullet != null){
				ChangeSize(-bullet.damage);

				AudioSource[] damageTakenSounds = gameObject.GetComponents<AudioSource>();
				soundManager.PlaySound(damageTakenSounds[2]);
			}
		}
	}


	public void Eating(float amount_eaten) {
		AudioSource[] monsterEatingSounds = GetComponents<AudioSource>();
		Debug.Log (monsterEatingSounds.Length.ToString());
		int min = 0;
		int max = 2;
		// Random.Range on ints excludes max, so roll is 0 or 1 and the first two AudioSources are
		// the eating sounds.
		int roll = Random.Range (min, max);
		soundManager.PlaySound(monsterEatingSounds [roll]);

		// Nutrition of 0.1 plays the devouring animation, while 0.05 plays the plain eating
		// animation.
		if (amount_eaten > 0.09f) {
			EatingLots();
		} else {
			animator.SetTrigger ("triggerEating");
		}
	}

	public void EatingLots() {
		animator.SetTrigger ("triggerDevouring");
	}

	public void GettingHit(float damage_taken) {
		// Uses the same 0.09 cutoff as eating, applied to the damage taken.
		if (damage_taken > 0.09f) {
			GettingHitLots();
		} else {
			animator.SetTrigger ("triggerHitSmall");
		}
	}

	public void GettingHitLots() {
		animator.SetTrigger ("triggerHitBig");
	}
}
