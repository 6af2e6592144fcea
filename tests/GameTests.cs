/*
 * Drives the game from the join screen through to the score screen, checking the scene, the shared
 * Score.score and Body.body after each step. Each test begins with Host.Start or Play.Level,
 * advances time with Host.Run and finds objects by their hierarchy paths. Levels are reached in a
 * fixed order: players join by moving a stick, Finalize_Selection places the body, and Start_Game
 * loads the level.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The jobs from the start: join screen, level start, control, HUD and pause, score screen.
public class GameTests {
	[Fact]
	public void MovingAStickJoinsThatPlayerOnceAndTheSelectionStartsTheLevel() {
		Host.Start();
		// A single vertical push is enough to join. Player 3's free tentacle takes colour_list[2]
		// because the colours are indexed from player 1 at 0.
		Input.SetAxis("Player 3 Vertical", 1);
		Host.Run(0.1f);
		Assert.Equal(new[] { 3 }, Score.score.players_playing);
		GameObject free_tentacle = GameObject.Find("Player3Tentacle");
		Assert.Equal(Score.score.colour_list[2], free_tentacle.GetComponentInChildren<SpriteRenderer>().color);

		PlayerJoinScreen join_screen = GameObject.Find("PlayerJoinScreen").GetComponent<PlayerJoinScreen>();
		// Finalizing removes the free join tentacle and places a Cthulhu clone whose BodyCenter
		// has no Spawner or Main Camera. The level itself is loaded only by Start_Game.
		join_screen.Finalize_Selection();
		Host.Run(0.02f);
		// The check uses == rather than Assert.Null because a destroyed Unity object remains a
		// live C# reference, and only Unity's overloaded == reports it as null.
		Assert.True(free_tentacle == null);
		Assert.NotNull(GameObject.Find("Cthulhu(Clone)/BodyCenter"));
		Assert.Null(GameObject.Find("Cthulhu(Clone)/BodyCenter/Spawner"));
		Assert.Null(GameObject.Find("Cthulhu(Clone)/BodyCenter/Main Camera"));

		join_screen.Start_Game();
		Assert.Equal("ObjectiveMode", Application.loadedLevelName);
	}

	[Fact]
	public void StartGameLoadsTheSelectedLevelAndBackToMenuDropsTheScore() {
		Host.Start();
		// A SelectedMode object chooses the level that Start_Game loads. Without one, the first
		// test shows that ObjectiveMode is loaded.
		Host.Make("SelectedMode").AddComponent<SelectedMode>().level_to_load = "MainMenu";
		Host.Run(0.02f);
		PlayerJoinScreen join_screen = GameObject.Find("PlayerJoinScreen").GetComponent<PlayerJoinScreen>();
		join_screen.Start_Game();
		Assert.Equal("MainMenu", Application.loadedLevelName);

		Host.Start();
		Host.Run(0.02f);
		// Back_To_Menu loads MainMenu and also clears Score.score.
		GameObject.Find("PlayerJoinScreen").GetComponent<PlayerJoinScreen>().Back_To_Menu();
		Host.Run(0.02f);
		Assert.True(Score.score == null);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TheLevelSpawnsATentaclePerPlayerEvenlyRoundTheBody() {
		// Seventeen players give an uneven spacing that a small count would not test.
		Play.Level(17);
		Rigidbody2D center = GameObject.Find("Cthulhu/BodyCenter").GetComponent<Rigidbody2D>();
		Assert.Equal(17, Body.body.players.Count);
		for (int p = 1; p <= 17; p++) {
			GameObject tentacle = GameObject.Find("Cthulhu/Player" + p + "Tentacle");
			HingeJoint2D hinge = tentacle.GetComponentInChildren<HingeJoint2D>();
			Assert.Same(center, hinge.connectedBody);
			// Player p's hinge anchor lies on the unit circle at angle (p−1)·2π/17. Player 1 sits
			// at (1, 0); player 5 sits at 8π/17 ≈ 1.478 rad, which is about (0.092, 0.996).
			Assert.Equal(Mathf.Cos((p - 1) * 2 * Mathf.PI / 17), hinge.connectedAnchor.x, 3);
			Assert.Equal(Mathf.Sin((p - 1) * 2 * Mathf.PI / 17), hinge.connectedAnchor.y, 3);
			Assert.Equal(Score.score.colour_list[p - 1], tentacle.GetComponentInChildren<SpriteRenderer>().color);
			// Each playing player starts with zero kills and zero eats, keyed as "Player p".
			Assert.Equal(0, Score.score.kills_dictionary["Player " + p] + Score.score.eats_dictionary["Player " + p]);
		}

		// Without a Score, debug mode makes one with players 1 to 4.
		Host.Start("ObjectiveMode");
		Host.Run(0.2f);
		Assert.Equal(new[] { 1, 2, 3, 4 }, Score.score.players_playing);
		Assert.Equal(4, Body.body.players.Count);
	}

	[Fact]
	public void APlayersAxesSetTheVelocityOfThatPlayersTentacle() {
		Play.Level(2);
		Rigidbody2D tip = Body.body.players.Single(p => p.Player_Number == 2).GetComponent<Rigidbody2D>();
		Input.SetAxis("Player 2 Horizontal", 0.5f);
		Input.SetAxis("Player 2 Vertical", -1);
		Host.Run(0.04f);
		// Velocity is the axis values times 25, so (0.5, −1) gives (12.5, −25).
		Assert.Equal(new Vector2(12.5f, -25), tip.velocity);
		Input.SetAxis("Player 2 Horizontal", 0);
		Input.SetAxis("Player 2 Vertical", 0);
		Host.Run(0.04f);
		// Releasing the stick leaves the last velocity in place, and player 1's tentacle, never
		// steered, stays at rest.
		Assert.Equal(new Vector2(12.5f, -25), tip.velocity);
		Assert.Equal(new Vector2(0, 0), Body.body.players.Single(p => p.Player_Number == 1).GetComponent<Rigidbody2D>().velocity);
	}

	[Fact]
	public void TheHudShowsKillsAndSizeAndEscapePausesTheGame() {
		Play.Level(1);
		// ChangeSize adds to the starting size of 1, so 0.5 gives 1.5. The HUD and max_size both
		// follow.
		Body.body.ChangeSize(0.5f);
		Host.Run(0.02f);
		Assert.Equal("Kills: 0", GameObject.Find("Canvas/Kills").GetComponent<Text>().text);
		Assert.Equal("Size: 1.5", GameObject.Find("Canvas/Size").GetComponent<Text>().text);
		Assert.Equal(1.5f, Score.score.max_size);

		Input.SetAxis("Player 1 Horizontal", 1);
		Input.PressKey(KeyCode.Escape);
		Host.Run(0.02f);
		Vector3 tip = Body.body.players[0].transform.position;
		Assert.NotNull(GameObject.Find("Canvas/PauseMenu"));
		// While paused, timeScale is 0, so 20 seconds of running move neither the held tentacle
		// nor spawn the police man that would otherwise arrive at about 2.5 s.
		Host.Run(20);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(tip, Body.body.players[0].transform.position);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));

		// A second Escape restores timeScale to 1, and the still-held axis moves the tip again.
		Input.PressKey(KeyCode.Escape);
		Host.Run(0.04f);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("Canvas/PauseMenu"));
		Assert.NotEqual(tip, Body.body.players[0].transform.position);
	}

	[Fact]
	public void TheScoreScreenShowsEachPlayingPlayersKillsAndEats() {
		Play.Level(2);
		GameObject police = Play.Spawn("PoliceMan", new Vector3(0, 5, 0));
		// Player 2 crushes a police man and its corpse is eaten at the eating radius. Player 1
		// then touches every objective, which wins the level.
		Host.Contact(police, Play.Segment(2));
		Host.Run(0.02f);
		Host.Contact(Play.Segment(2).GetComponentInChildren<CorpseScript>().gameObject, GameObject.Find("BodyCenter/EatingRadius"));
		foreach (GameObject objective in GameObject.FindGameObjectsWithTag("Objective")) Host.Contact(objective, Play.Segment(1));
		Host.Run(0.04f);

		Assert.Equal("Victory", Application.loadedLevelName);
		// The totals sum over all players: one kill and one eat, both by player 2.
		Assert.Equal("Total Kills: 1     Total Eaten: 1", GameObject.Find("DialogueCanvas/Totals").GetComponent<Text>().text);
		Text player_2 = GameObject.Find("DialogueCanvas/Player2").GetComponent<Text>();
		Assert.Equal("Kills: 1   Eaten: 1", player_2.text);
		// Each row takes its player's colour, here colour_list[1] for player 2. Player 3 never
		// played, so no row exists for that player.
		Assert.Equal(Score.score.colour_list[1], player_2.color);
		Assert.Equal("Kills: 0   Eaten: 0", GameObject.Find("DialogueCanvas/Player1").GetComponent<Text>().text);
		Assert.Null(GameObject.Find("DialogueCanvas/Player3"));
	}
}
