using UnityEngine;

/// <summary>
/// One step of a conversation. The nodes are the children of a conversation object and run in
/// sibling order: when a node finishes, the node on the next sibling runs.
/// </summary>
public class Node : MonoBehaviour {

	//What the step does; a plain node has nothing to do and finishes at once
	public virtual void Run_Node(){
		Finish_Node ();
	}

	public virtual void Finish_Node(){
		int next = transform.GetSiblingIndex () + 1;
		if (next < transform.parent.childCount) {
			transform.parent.GetChild (next).GetComponent<Node> ().Run_Node ();
		}
	}
}
