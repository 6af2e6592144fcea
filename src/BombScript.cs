using UnityEngine;

public class BombScript : MonoBehaviour {

	public GameObject explosion;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter2D(Collision2D collision){
		// Only contact with layers 9 or 8 detonates; other collisions leave the bomb.
		if (collision.gameObject.layer == 9 || collision.gameObject.layer == 8){//bystander
			Instantiate (explosion, transform.position, transform.rotation);
			Destroy (gameObject);
		}
	}
}
