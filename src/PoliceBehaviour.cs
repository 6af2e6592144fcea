/*
 * Base enemy behaviour that finds the object named BodyCenter at start. Each fixed step it faces
 * that object and casts a circle toward it against one layer. With a clear path it approaches
 * until inside a size-scaled range, then fires on a cooldown while visible. When the cast hits, it
 * strafes sideways instead. Enemies too far from the player are destroyed, and colliding with
 * layer 8 or 9 leaves blood, sounds and a corpse attached to the collider.
 */
using UnityEngine;

public class PoliceBehaviour : MonoBehaviour {

	public GameObject player;
	public Vector3 dir;
	public float speed = 0.25f;
	public GameObject bullet;
	public int bulletSpeed = 60;
	public int bulletCounter;
	public float range = 10;
	public int direction;
	public float navigationDistance = 2.5f;
	public int layer = 12;
	public float navDistance=1;
	public float circlewidth=0.2f;
	public GameObject bloodSmear;
	public GameObject screamSound;
	public float killDistance=20;
	public Transform corpse;

	void Start(){
		player = GameObject.Find("BodyCenter");
	}

	void FixedUpdate () {
		// Shifting 1 left by the layer number gives a mask with only that layer's bit; layer 12
		// gives 4096.
		LayerMask mask = 1 << layer;
		dir = player.transform.position - transform.position;

		float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis(angle-90, Vector3.forward);
		RaycastHit2D hit = Physics2D.CircleCast (transform.position, circlewidth, dir.normalized,navDistance,mask);

		if (hit.collider == null) {
			// With range 10 and body size 2, the threshold is 20 + 5 = 25 units. The approach and
			// fire tests share this threshold, so velocity stops being set exactly when firing may
			// begin.
			if (dir.magnitude > range*player.GetComponent<Body>().size + range/2)//calibrated to the size of the body, to make the range slightly random
			{
				GetComponent<Rigidbody2D>().velocity=(dir.normalized * speed);
			}
			if (dir.magnitude <= range*player.GetComponent<Body>().size + range/2 && bulletCounter > bulletSpeed && GetComponent<Renderer>().isVisible)
			{
				bulletCounter = 0;
				GameObject temp = (GameObject)Instantiate(bullet, transform.position, Quaternion.AngleAxis(angle-90, Vector3.forward));
				temp.GetComponent<BulletScript>().target=player;
				Instantiate(Resources.Load("PistolSound", typeof(GameObject)));
			}
		} else {
			if (direction == 0) {
				// Once set to 1 or 2, direction is never reset here, so each enemy strafes the
				// same way around every obstacle.
				direction = Random.Range (1, 3);
			}
			if (direction == 1) {
				GetComponent<Rigidbody2D>().velocity = transform.right * speed;
			}
			if (direction == 2) {
				GetComponent<Rigidbody2D> ().velocity = transform.right * -speed;
			}

		}
		bulletCounter++;
		if((player.transform.position - transform.position).magnitude > killDistance){
			Destroy (gameObject);
		}
	}

	void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.layer == 9 || collision.gameObject.layer == 8) {//bystander
			if (bloodSmear != null) {
				Instantiate (bloodSmear, new Vector3 (transform.position.x, transform.position.y, transform.position.z + 2), transform.rotation);
			}
			Instantiate(Resources.Load("SquishSound", typeof(GameObject)));
			Instantiate(Resources.Load("ScreamSound", typeof(GameObject)));
			Transform corpseInstance = ((Transform)Instantiate(corpse, transform.position, transform.rotation));
			corpseInstance.SetParent (collision.collider.gameObject.transform);
			Destroy (this.gameObject);
		}
	}
}
