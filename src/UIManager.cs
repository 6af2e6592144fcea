using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

	public static UIManager ui_manager;

	public Text dialogue_text_panel;
	public Text speaker_text_panel;
	public GameObject choice_panel;
	public Image background;
	public Image foreground;

	// Use this for initialization
	void Start () {
		// Assigned in Start, so ui_manager stays null until this Start has run.
		ui_manager = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
