/*
 * A node that, when run, waits wait_for_seconds in a coroutine and then finishes through the base
 * Finish_Node.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaitNode : Node {

	public float wait_for_seconds;

	public override void Run_Node(){
		StartCoroutine (Wait (wait_for_seconds));
	}

	public override void Finish_Node(){
		base.Finish_Node ();
	}

	public IEnumerator Wait(float seconds){
		yield return new WaitForSeconds (seconds);
		Finish_Node ();
	}
}
