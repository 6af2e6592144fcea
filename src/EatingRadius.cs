using UnityEngine;

public class EatingRadius : MonoBehaviour {
	/// <summary>
	/// Each corpse grows the body and credits an eat to the tentacle whose child collider touched
	/// it.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collision){
		if(collision.gameObject.tag == "Corpse") {
			CorpseScript pleaseEatMe = collision.gameObject.GetComponent<CorpseScript>();

			if(pleaseEatMe != null){
				Debug.Log("NOM NOM NOM, gained "+pleaseEatMe.nutrition);
				Body.body.ChangeSize(pleaseEatMe.nutrition);
				// The corpse's parent is taken to be the tentacle. The scoreboard then searches
				// under that parent's parent for the player.
				Scoreboard.scoreboard.RecordEat(collision.gameObject.transform.parent.gameObject);
			}
			collision.enabled = false; // Destroy waits for the frame's end; no later step may eat it again
			Destroy(collision.gameObject);
		}
	}

	/// <summary>
	/// Also catches corpses that were already overlapping when they became eatable. Switching off
	/// the corpse's collider stops repeat counting.
	/// </summary>
	void OnTriggerStay2D(Collider2D collision){
		if(collision.gameObject.tag == "Corpse") {
			CorpseScript pleaseEatMe = collision.gameObject.GetComponent<CorpseScript>();

			if(pleaseEatMe != null){
				Debug.Log("NOM NOM NOM, gained "+pleaseEatMe.nutrition);
				Body.body.ChangeSize(pleaseEatMe.nutrition);
				Scoreboard.scoreboard.RecordEat(collision.gameObject.transform.parent.gameObject);
			}
			collision.enabled = false;
			Destroy(collision.gameObject);
		}
	}
}
