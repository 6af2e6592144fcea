/*
 * Holds the players in the round, their kill and eat counts, and their colours. Start keeps it
 * alive across scene loads and publishes it as Score.score.
 */
using UnityEngine;
using System.Collections.Generic;

public class Score : MonoBehaviour {
	public static Score score; //For Singleton

	public List<int> players_playing;
	public Dictionary<string, int> kills_dictionary = new Dictionary<string, int>();
	public Dictionary<string, int> eats_dictionary = new Dictionary<string, int>();
	/// <summary>
	/// Indexed by player number minus one, so every joined number needs an entry.
	/// </summary>
	public List<Color> colour_list = new List<Color>();

	public int total_kills = 0;
	public float max_size = 0.0f;
	public float total_eats = 0;
	public Time time_elapsed;

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
		score = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
