/*
 * A bullet that re-aims at its target every fixed step. It flies straight at the target when a
 * circle cast toward it finds nothing on the given layer. Otherwise it slides sideways on a side
 * chosen once at random. Unlike the base bullet, it never checks speed or visibility in its step.
 */
using UnityEngine;

public class magicBulletScript : BulletScript {

	public int layer=12;
	public int direction=0;
	public float navDistance = 5;
	public float circlewidth = 0.2f;

	void FixedUpdate () {
		LayerMask mask = 1 << layer;
		dir = target.transform.position - transform.position;
		float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis(angle-90, Vector3.forward);

		RaycastHit2D hit = Physics2D.CircleCast (transform.position, circlewidth, dir.normalized,navDistance,mask);

		if (hit.collider == null) {
			GetComponent<Rigidbody2D> ().velocity = dir.normalized * speed;
		} else {
			if (direction == 0) {
				direction = Random.Range (1, 3);
			}
			if (direction == 1) {
				GetComponent<Rigidbody2D> ().velocity = transform.right * speed;
			}
			if (direction == 2) {
				GetComponent<Rigidbody2D> ().velocity = transform.right * -speed;
			}

		}

	}
}
