/*
 * On Start, plays one of its first two AudioSources through the SoundManager-tagged object, then
 * destroys itself after secondsToLive seconds.
 */
using UnityEngine;

public class SoundDieOverTime : MonoBehaviour {
	public SoundManager soundManager;
	private float timer;
	public float secondsToLive = 10.0f;

	// Use this for initialization
	void Start () {
		soundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();

		AudioSource[] explosionsNoise = GetComponents<AudioSource>();
		int min = 0;
		int max = 2;
		// The ints exclude max, so rando is 0 or 1.
		int rando = Random.Range(min, max);
		soundManager.PlaySound(explosionsNoise[rando]);

		timer = Time.time + secondsToLive;
	}
	
	// Update is called once per frame
	void Update () {
		if(timer < Time.time) {
			Destroy(gameObject);
		}
	}
}
