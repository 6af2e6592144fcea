/*
 * Moves a projectile at a fixed speed along the direction to its target taken at start, and
 * destroys it on any collision or once no camera renders it.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour {

	public float speed = 0.5f;
	public float damage = 0.1f;
	public GameObject target;
	public Vector3 dir;

	// Use this for initialization
	void Start () {
		if (target != null) {
			dir = target.transform.position - transform.position;
		}
	}
	
	void FixedUpdate () {
		if (speed > 0.01f) {
			// Dividing by the magnitude gives a unit vector, so speed alone sets the velocity.
			// Speeds at or below 0.01 leave the velocity untouched.
			GetComponent<Rigidbody2D> ().velocity = (dir / dir.magnitude) * speed;
		}
		if(!GetComponent<Renderer>().isVisible){
			Destroy(gameObject);
		}
	}

	void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.layer == 9) {//bystander
		} else if(collision.gameObject.layer == 8){//police man body
		}
		Destroy (gameObject);
	}
}
