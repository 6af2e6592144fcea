/*
 * Points this object at the nearest objective not yet reached, using the objectives found by tag
 * at start. Every changeTime+1 fixed steps it rescans by distance and keeps that target between
 * scans. Once the list is empty it destroys itself.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

	private GameObject target;
	private float min;
	private Vector3 dir;
	public GameObject[] objectives;
	private int closestIndex;
	public int changeTime=120;
	private int changeCounter = 121;

	// Use this for initialization
	void Start () {
		objectives = GameObject.FindGameObjectsWithTag("Objective");
	}
	
	void FixedUpdate () {
		if (objectives.Length == 0) {
			Destroy (this.gameObject);
			return;
		}
		// changeCounter starts above changeTime, so the first step scans at once. If every
		// objective is reached, closestIndex is left unchanged and the previous target is kept.
		if (changeCounter > changeTime) {
			min = Mathf.Infinity;
			for (int i=0; i<objectives.Length; i++) {
				if ((objectives [i].transform.position - transform.position).magnitude < min && !objectives[i].GetComponent<ObjectiveScript>().reached) {
					min = (objectives [i].transform.position - transform.position).magnitude;
					closestIndex = i;
				}
			}
			changeCounter = 0;
			target = objectives [closestIndex];
		}
		dir = target.transform.position - transform.position;

		float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis(angle-90, Vector3.forward);
		changeCounter++;
	}
}
