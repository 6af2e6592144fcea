using UnityEngine;

/// <summary>
/// Inherits all chase, shooting and crush behaviour from PoliceBehaviour.
/// </summary>
public class TankScript : PoliceBehaviour {

	// Update is called once per frame
	void Update () {
		
	}
}
