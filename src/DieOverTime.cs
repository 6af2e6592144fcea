/*
 * Destroys its object at the first fixed step after secondsToLive seconds have passed since Start.
 */
using UnityEngine;

public class DieOverTime : MonoBehaviour {

	private float timer;
	public float secondsToLive = 2;

	// Use this for initialization
	void Start () {
		timer = Time.time + secondsToLive;
	}
	
	void FixedUpdate () {
		if (timer < Time.time) {
			Destroy (gameObject);
		}
	}
}
