using UnityEngine;

public class CorpseScript : MonoBehaviour {
	
	public float nutrition = 0.01f;

	// Use this for initialization
	void Start () {
		// Spawners parent the corpse right after Instantiate, before Start runs.
		Scoreboard.scoreboard.RecordKill ( this.transform.parent.gameObject); //notifying lifetracker of a kill
	}
	
	// Update is called once per frame
	void Update () {
		
	}


}
