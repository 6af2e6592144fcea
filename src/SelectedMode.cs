/*
 * Survives scene loads and exposes the chosen scene name for PlayerJoinScreen.Start_Game.
 */
using UnityEngine;

public class SelectedMode : MonoBehaviour {
	[HideInInspector]
	public static SelectedMode selected_mode;
	public string level_to_load;

	// Use this for initialization
	void Start () {
		selected_mode = this;
		DontDestroyOnLoad(gameObject);
	}
}
