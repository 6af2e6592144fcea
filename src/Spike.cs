using UnityEngine;

public class Spike : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// On its first tentacle contact, the spike becomes part of that tentacle, so later contacts
	/// collide physically instead of triggering.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collision) {
		if(collision.gameObject.tag == "Tentacle") {
			//Stick in the tentacle, remove trigger, and set layer to tentacle (no collision with cthulhu)
			transform.SetParent(collision.gameObject.transform);
			gameObject.layer = LayerMask.NameToLayer("Tentacle");
			gameObject.tag = "Tentacle";
			gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
		}
	}
}
