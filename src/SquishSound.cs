/*
 * Plays its single AudioSource through the SoundManager-tagged object on Start, then destroys its
 * object once secondsToLive seconds, 10 by default, have passed.
 */
using UnityEngine;

public class SquishSound : MonoBehaviour {
	public SoundManager soundManager;
	private float timer;
	public float secondsToLive = 10.0f;

	// Use this for initialization
	void Start () {
		soundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();

		AudioSource squishNoise = GetComponent<AudioSource>();
		soundManager.PlaySound(squishNoise);

		timer = Time.time + secondsToLive;
	}
	
	// Update is called once per frame
	void Update () {
		if(timer < Time.time) {
			Destroy(gameObject);
		}
	}
}
