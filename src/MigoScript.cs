/*
 * Drives an enemy that faces the player and fires on a cooldown regardless of distance or
 * visibility. After every teleportCooldown steps it tries to teleport near the player. It takes
 * the first random point whose radiusOccupied circle overlaps no collider, giving up after
 * maxChecks tries.
 */
using UnityEngine;

public class MigoScript : PoliceBehaviour {

	public int teleportCooldown= 160;
	private int teleportCounter;
	public float minTeleportRange=5;
	public float maxTeleportRange=10;
	public int checkIterator;
	public float radiusOccupied=0.1f;//circlewidth
	public int maxChecks=50;

	void FixedUpdate () {
		bool check = false;
		dir = player.transform.position - transform.position;
		float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis(angle-90, Vector3.forward);

		if (bulletCounter > bulletSpeed) 
		{
			bulletCounter = 0;
			GameObject temp = (GameObject)Instantiate(bullet, transform.position, Quaternion.AngleAxis(angle-90, Vector3.forward));
			temp.GetComponent<BulletScript>().target=player;
		}
		if (teleportCounter > teleportCooldown) {
			checkIterator = 0;
			teleportCounter = 0;
			check = false;
			while (!check && checkIterator<maxChecks) {
				// The normalized random point lies on the unit circle, so the random distance
				// alone sets how far out it lands. With body size 1 the defaults give 5 to 10
				// units.
				Vector3 t = player.transform.position + ((Vector3)Random.insideUnitCircle.normalized) *Random.Range(minTeleportRange *player.GetComponent<Body>().size, maxTeleportRange *player.GetComponent<Body>().size);
				if (Physics2D.OverlapCircle (t, radiusOccupied) == null) {
					check = true;
					transform.position = t;
				}
				checkIterator++;
			}
		}
		bulletCounter++;

		teleportCounter++;
		if((player.transform.position - transform.position).magnitude > killDistance){
			Destroy (gameObject);
		}
	}
}
