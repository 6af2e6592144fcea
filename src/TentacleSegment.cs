/*
 * Gives a tentacle segment regenerating health. Bullet hits lower HP, and reaching zero disables
 * its collider and shows dead_sprite. Update refills HP, and once HP is full the collider and
 * sprite come back.
 */
using UnityEngine;

public class TentacleSegment : MonoBehaviour {
	public Sprite dead_sprite;
	private Sprite alive_sprite;
	private float max_HP = 0.07f;
	/// <summary>
	/// Replaced by max_HP in Start.
	/// </summary>
	private float HP = 0.1f;
	private float regen_per_second;
	private bool alive_tentacle = true;
	private int explosionCounter;
	public int explosionImmunity = 60;

	void Start () {
		alive_sprite = gameObject.GetComponent<SpriteRenderer>().sprite;
		HP = max_HP;
		// A refill from zero takes three seconds, at 0.07 / 3, about 0.0233 HP per second.
		regen_per_second = max_HP / 3;
	}
	
	void Update () {
		HP = Mathf.Min(HP + regen_per_second * Time.deltaTime, max_HP);
		// Mathf.Min lets HP land exactly on max_HP, so revival happens on the first full frame.
		if(!alive_tentacle && HP == max_HP) {
			//Bring the tentacle back to life!
			alive_tentacle = true;
			gameObject.GetComponent<Collider2D>().enabled = true;
			gameObject.GetComponent<SpriteRenderer>().sprite = alive_sprite;
		}

		explosionCounter = explosionCounter + 1;
	}

	public void TakeHit(float damage) {
		HP -= damage;
		if(HP <= 0) {
			//Kill the tentacle
			alive_tentacle = false;
			gameObject.GetComponent<Collider2D>().enabled = false;
			gameObject.GetComponent<SpriteRenderer>().sprite = dead_sprite;
		}
	}

	private void OnCollisionEnter2D(Collision2D collision){
		if(collision.gameObject.tag == "Bullet"){
			BulletScript bullet = collision.gameObject.GetComponent<BulletScript>();

			if(bullet != null){
				TakeHit(bullet.damage);
			}
		}
	}

	private void OnTriggerEnter2D(Collider2D collision){
		// Unlike collisions, trigger hits count only after more than explosionImmunity frames
		// since the last one.
		if(collision.gameObject.tag == "Bullet" && explosionCounter > explosionImmunity){
			explosionCounter = 0;
			//Bullet is now exploding with collider instead of actual body
			BulletScript bullet = collision.gameObject.GetComponent<BulletScript>();

			if(bullet != null){
				TakeHit(bullet.damage);
			}
		}
	}
}
