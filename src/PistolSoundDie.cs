using UnityEngine;

public class PistolSoundDie: MonoBehaviour {

	private float timer;
	public float secondsToLive = 10;
	public SoundManager soundManager;

	// Use this for initialization
	void Start () {
		// Needs an object tagged SoundManager in the scene.
		soundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();

		AudioSource audio = GetComponent<AudioSource>();
		soundManager.PlaySound(audio);

		// Removed 10 seconds after Start by default.
		timer = Time.time + secondsToLive;
	}
	
	// Update is called once per frame
	void Update () {
		if (timer < Time.time) {
		Destroy (gameObject);
		}
	}
}
