using UnityEngine;

// Plays the parts of the game that many tests start from, through the example's host.
static class Play {
	// A level started from the join screen, joined by players 1 to the given number.
	public static void Level(int players) {
		Host.Start();
		for (int p = 1; p <= players; p++) Input.SetAxis("Player " + p + " Horizontal", 1);
		Host.Run(0.02f);
		for (int p = 1; p <= players; p++) Input.SetAxis("Player " + p + " Horizontal", 0);
		PlayerJoinScreen join_screen = GameObject.Find("PlayerJoinScreen").GetComponent<PlayerJoinScreen>();
		join_screen.Finalize_Selection();
		Host.Run(0.2f);
		join_screen.Start_Game();
		Host.Run(0.2f);
	}

	public static GameObject Segment(int player) => GameObject.Find("Cthulhu/Player" + player + "Tentacle/BodySegment");

	public static GameObject Spawn(string prefab, Vector3 position) => (GameObject)Object.Instantiate(Resources.Load(prefab), position, new Quaternion());
}
