/*
 * Moves a bystander in a random direction that is replaced after a frame count, and that frame
 * count drifts each time it is reached. The bystander is destroyed once farther than killDistance
 * from the object tagged Body. Colliding with layer 8 or 9 leaves a blood smear two units further
 * along z and a corpse parented to the collider.
 */
using UnityEngine;

public class RunAway : MonoBehaviour {

	public float speed=0.3f;
	private int changeCounter=0;
	public int framesToChange=120;
	private Vector3 dir;
	public Transform corpse;
	public GameObject player;
	public GameObject bloodSmear;
	public float killDistance=20;

	// Use this for initialization
	void Start () {
		dir = Random.insideUnitCircle;
		player = GameObject.FindGameObjectWithTag ("Body");
	}
	
	void FixedUpdate () {
		if (changeCounter >= framesToChange) {
			changeCounter = 0;
			// The -40 to 40 offset builds up on every change, so the interval wanders over time
			// instead of staying near 120.
			framesToChange = framesToChange + Random.Range(-40,41);
			dir = Random.insideUnitCircle;
		}
		GetComponent<Rigidbody2D> ().velocity = dir.normalized * speed;
		changeCounter++;
		if((player.transform.position - transform.position).magnitude > killDistance){
			Destroy (gameObject);
		}
	}

	void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.layer == 9 || collision.gameObject.layer == 8) {//bystander
			Instantiate (bloodSmear, new Vector3(transform.position.x,transform.position.y,transform.position.z+2),transform.rotation);
			Transform t = ((Transform)Instantiate(corpse, transform.position, transform.rotation));
			t.SetParent (collision.collider.gameObject.transform);
			Destroy (this.gameObject);
		}
	}
}
