/*
 * Marks the objective reached once a body or tentacle enters its trigger; the flag is never reset
 * here.
 */
using UnityEngine;

public class ObjectiveScript : MonoBehaviour {

	public bool reached = false;

	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
		
	}

	void OnTriggerEnter2D(Collider2D collision){
		if (collision.tag.Equals ("Body") || collision.tag.Equals ("Tentacle")) {
			reached = true;

		}
	}
}
