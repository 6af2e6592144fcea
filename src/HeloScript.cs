/*
 * Drives a helicopter enemy using the player, bullet and corpse settings declared in
 * PoliceBehaviour, with its own fixed-step loop that casts nothing for obstacles. Each step it
 * faces the player and closes in while outside a range scaled by body size. While in range and
 * visible, it fires on a cooldown and strafes sideways. Touching a body or tentacle trigger leaves
 * a corpse parented to what it touched.
 */
using UnityEngine;

public class HeloScript : PoliceBehaviour {
	
	public int framesToChange = 240;
	private int randomFramesToChange;
	private int changeDirectionCounter;

	void FixedUpdate () {
		dir = player.transform.position - transform.position;
		float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
		transform.rotation= Quaternion.AngleAxis(angle-90, Vector3.forward);

		if (dir.magnitude > range*player.GetComponent<Body>().size + range/2)//calibrated to the size of the body, to make the range slightly random
		{
			GetComponent<Rigidbody2D>().velocity=(dir.normalized * speed);
		}
		if (dir.magnitude <= range*player.GetComponent<Body>().size + range/2 && bulletCounter > bulletSpeed && GetComponent<Renderer>().isVisible) 
		{
			bulletCounter = 0;
			GameObject temp = (GameObject)Instantiate(bullet, transform.position, Quaternion.AngleAxis(angle-90, Vector3.forward));
			temp.GetComponent<BulletScript>().target=player;
			// The strafe side is only re-chosen on frames that fire, so changeDirectionCounter may
			// run well past its limit before it is checked.
			if (direction == 0 || changeDirectionCounter>=randomFramesToChange) 
			{
				direction = Random.Range (1, 3);
				changeDirectionCounter = 0;
				// With framesToChange 240 the next change comes after 120 to 359 frames, because
				// the integer Random.Range excludes its upper bound; the 1 to 3 range above
				// likewise yields only 1 or 2.
				randomFramesToChange = framesToChange+ Random.Range(-120, 120);
			}
			if (direction == 1) 
			{
				GetComponent<Rigidbody2D>().velocity = transform.right * speed;
			}
			if (direction == 2) 
			{
				GetComponent<Rigidbody2D>().velocity = transform.right * -speed;
			}
			

		}
		bulletCounter++;
		changeDirectionCounter++;
		if((player.transform.position - transform.position).magnitude > killDistance){
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D collision){
		if (collision.tag.Equals ("Body") || collision.tag.Equals ("Tentacle")) {
			Transform corpseInstance = ((Transform)Instantiate(corpse, transform.position, transform.rotation));
			corpseInstance.SetParent (collision.gameObject.transform);
			Destroy (this.gameObject);
		}
	}
}
