using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Plays the game as people would, from the join screen through the level to the score screen,
// and prints what the scripts set at each step.
Host.Start();
Input.SetAxis("Player 1 Horizontal", 1);
Input.SetAxis("Player 2 Vertical", -1);
Host.Run(0.1f);
Input.SetAxis("Player 1 Horizontal", 0);
Input.SetAxis("Player 2 Vertical", 0);
System.Console.WriteLine("Joined: players " + string.Join(", ", Score.score.players_playing));

PlayerJoinScreen join_screen = GameObject.Find("PlayerJoinScreen").GetComponent<PlayerJoinScreen>();
join_screen.Finalize_Selection();
Host.Run(0.5f);
join_screen.Start_Game();
Host.Run(0.2f);
System.Console.WriteLine("Level: " + Application.loadedLevelName);
foreach (PlayerController player in Body.body.players) {
	System.Console.WriteLine(player.transform.parent.name + " in " + player.GetComponent<SpriteRenderer>().color);
}

Input.SetAxis("Player 1 Horizontal", -0.5f);
Input.SetAxis("Player 1 Vertical", 0.5f);
Host.Run(1);
Input.SetAxis("Player 1 Horizontal", 0);
Input.SetAxis("Player 1 Vertical", 0);
System.Console.WriteLine("Player 1's tip is at " + Body.body.players[0].transform.position);

// A police man touches player 1's tentacle; its corpse reaches the eating radius.
while (GameObject.Find("PoliceMan(Clone)") == null) Host.Run(0.02f);
GameObject segment = GameObject.Find("Cthulhu/Player1Tentacle/BodySegment");
Host.Contact(GameObject.Find("PoliceMan(Clone)"), segment);
Host.Run(0.02f);
Host.Contact(segment.GetComponentInChildren<CorpseScript>().gameObject, GameObject.Find("BodyCenter/EatingRadius"));
Host.Run(0.02f);
Text kills = GameObject.Find("Canvas/Kills").GetComponent<Text>(), size = GameObject.Find("Canvas/Size").GetComponent<Text>();
System.Console.WriteLine("After eating: " + kills.text + ", " + size.text + ", eats of player 1: " + Score.score.eats_dictionary["Player 1"]);

// A bullet hits the body.
while (GameObject.FindGameObjectsWithTag("Bullet").Length == 0) Host.Run(0.02f);
Host.Contact(GameObject.FindGameObjectsWithTag("Bullet")[0], GameObject.Find("BodyCenter"));
Host.Run(0.02f);
System.Console.WriteLine("After a hit: " + size.text);

// The body reaches each objective.
foreach (GameObject objective in GameObject.FindGameObjectsWithTag("Objective")) Host.Contact(GameObject.Find("BodyCenter"), objective);
Host.Run(0.02f);
System.Console.WriteLine("Level: " + Application.loadedLevelName);
Host.Run(0.02f);
foreach (Text text in GameObject.Find(VNProperties.canvas_name).GetComponentsInChildren<Text>().Where(t => t.text != "")) {
	System.Console.WriteLine(text.name + ": " + text.text);
}
