/*
 * Checks the ObjectiveMode level's enemies, damage, eating, sounds and spikes. Each test starts
 * from Play.Level or Host.Start("ObjectiveMode") and drives the level with Host.Run, Host.Contact
 * and Play.Spawn. Enemies and props are loaded from Resources by prefab name and found again by
 * the "(Clone)" suffix that Unity gives to instantiated objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The level's jobs: spawning, enemies, hurt, eating, sounds and spikes.
public class LevelTests {
	[Fact]
	public void TheSpawnerBringsEachKindOfEnemyInItsTime() {
		Host.Start("ObjectiveMode");
		Vector3 spawner = GameObject.Find("Cthulhu/BodyCenter/Spawner").transform.position;
		Host.Run(2.3f);
		Assert.Null(GameObject.Find("PoliceMan(Clone)"));
		Host.Run(0.2f);
		// The first police man appears between 2.3 and 2.5 s, 12 units from the spawner.
		Assert.Equal(12, (GameObject.Find("PoliceMan(Clone)").transform.position - spawner).magnitude, 1);

		float elapsed = 2.5f;
		// Each kind of enemy must first appear within 0.2 s either side of its time.
		foreach (var (enemy, seconds) in new[] { ("Spike", 36f), ("Tank", 62.4f), ("Helo", 92.4f), ("Migo", 123.6f) }) {
			// elapsed tracks the time already run, so each step stops 0.2 s short of the next
			// time. For Spike that is 36 − 0.2 − 2.5 = 33.3 s, and the following 0.4 s ends 0.2 s
			// past it.
			Host.Run(seconds - 0.2f - elapsed);
			Assert.Null(GameObject.Find(enemy + "(Clone)"));
			Host.Run(0.4f);
			Assert.NotNull(GameObject.Find(enemy + "(Clone)"));
			elapsed = seconds + 0.2f;
		}
	}

	[Fact]
	public void APoliceManShootsAtTheBodyAndIsCrushedByATentacle() {
		Play.Level(1);
		GameObject police = Play.Spawn("PoliceMan", new Vector3(0, 12, 0));
		Host.Run(1.3f);
		// Within 1.3 s, the police man at (0, 12) fires a bullet straight down at speed 10 and
		// plays a pistol sound.
		Assert.Equal(new Vector2(0, -10), GameObject.FindGameObjectWithTag("Bullet").GetComponent<Rigidbody2D>().velocity);
		Assert.True(GameObject.Find("PistolSound(Clone)").GetComponent<AudioSource>().isPlaying);

		// A crushed police man leaves a blood smear, a squish sound, a scream sound and a corpse
		// carried by the segment.
		Host.Contact(police, Play.Segment(1));
		Host.Run(0.02f);
		Assert.True(police == null);
		Assert.NotNull(GameObject.Find("BloodSmear(Clone)"));
		Assert.NotNull(GameObject.Find("SquishSound(Clone)"));
		Assert.NotNull(GameObject.Find("ScreamSound(Clone)"));
		Assert.NotNull(Play.Segment(1).GetComponentInChildren<CorpseScript>());
	}

	[Fact]
	public void AHeloStrafesSwitchingSidesAndDiesOnTouchingTheBody() {
		Play.Level(1);
		// The spawner is turned off so that only this helo is in play.
		GameObject.Find("Cthulhu/BodyCenter/Spawner").SetActive(false);
		GameObject helo = Play.Spawn("Helo", new Vector3(0, 14, 0));
		var sides = new HashSet<int>();
		for (int frame = 0; frame < 1500; frame++) {
			Application.RunFrame();
			Vector3 dir = helo.GetComponent<HeloScript>().dir;
			Vector2 velocity = helo.GetComponent<Rigidbody2D>().velocity;
			// The sign of the cross product of dir and velocity, rounded to 3 places, shows which
			// side of dir the helo moves toward. Seeing both signs over 1500 frames shows it
			// strafes both ways.
			sides.Add(Math.Sign(Math.Round(dir.x * velocity.y - dir.y * velocity.x, 3)));
		}
		Assert.Contains(1, sides);
		Assert.Contains(-1, sides);

		GameObject center = GameObject.Find("Cthulhu/BodyCenter");
		Host.Contact(helo, center);
		Host.Run(0.02f);
		Assert.True(helo == null);
		Assert.NotNull(center.GetComponentInChildren<CorpseScript>());
	}

	[Fact]
	public void BulletsShrinkTheBodyAndKnockOutTentacleSegmentsForAWhile() {
		Play.Level(1);
		GameObject center = GameObject.Find("Cthulhu/BodyCenter");
		GameObject bullet = Play.Spawn("Bullet", new Vector3(0, 3, 0));
		bullet.GetComponent<BulletScript>().target = center;
		Host.Contact(bullet, center);
		Host.Run(0.02f);
		Assert.True(bullet == null);
		// A bullet on the centre takes 0.1 off the starting size of 1, fires triggerHitBig and
		// plays the third AudioSource.
		Assert.Equal(0.9f, Body.body.size, 4);
		Assert.Equal("triggerHitBig", center.GetComponent<Animator>().triggers.Last());
		Assert.True(center.GetComponents<AudioSource>()[2].isPlaying);

		GameObject segment = Play.Segment(1);
		Sprite alive = segment.GetComponent<SpriteRenderer>().sprite;
		// The knock-out happens at once, with no frame run. The segment recovers its collider and
		// live sprite between 4.2 and 4.4 s later.
		Host.Contact(Play.Spawn("Bullet", new Vector3(10, 3, 0)), segment);
		Assert.False(segment.GetComponent<Collider2D>().enabled);
		Assert.Same(segment.GetComponent<TentacleSegment>().dead_sprite, segment.GetComponent<SpriteRenderer>().sprite);
		Host.Run(4.2f);
		Assert.False(segment.GetComponent<Collider2D>().enabled);
		Host.Run(0.2f);
		Assert.True(segment.GetComponent<Collider2D>().enabled);
		Assert.Same(alive, segment.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void ACorpseCountsForThePlayerThatCrushedItAndIsEaten() {
		Play.Level(2);
		GameObject center = GameObject.Find("Cthulhu/BodyCenter");
		Host.Contact(Play.Spawn("Bystander", new Vector3(-10, 3, 0)), Play.Segment(2));
		Host.Run(0.02f);
		// The kill is credited to player 2, whose segment crushed the bystander.
		Assert.Equal(1, Score.score.kills_dictionary["Player 2"]);

		GameObject corpse = Play.Segment(2).GetComponentInChildren<CorpseScript>().gameObject;
		GameObject eating_radius = GameObject.Find("BodyCenter/EatingRadius");
		// The corpse is sent both an Enter and a Stay contact with the eating radius.
		Host.Contact(corpse, eating_radius);
		Host.Contact(corpse, eating_radius, "Stay");
		Host.Run(0.02f);
		// One eat adds 0.01 to the size, and player 2's tentacle scales to match.
		Assert.Equal(1.01f, Body.body.size, 4);
		Assert.Equal(1.01f, GameObject.Find("Cthulhu/Player2Tentacle").transform.localScale.x, 4);
		Assert.Equal(1, Score.score.eats_dictionary["Player 2"]);
		Assert.Equal(0, Score.score.eats_dictionary["Player 1"]);
		Assert.Contains(center.GetComponents<AudioSource>().Take(2), source => source.isPlaying);
		Assert.Equal("triggerEating", center.GetComponent<Animator>().triggers.Last());
		Host.Run(2);
		// Two seconds after the eat, the camera's orthographicSize lies between 15.14 and 15.15.
		Assert.InRange(center.GetComponentInChildren<Camera>().orthographicSize, 15.14f, 15.15f);
	}

	[Fact]
	public void SoundObjectsPlayThroughTheSoundManagerAndRemoveThemselves() {
		Play.Level(1);
		GameObject.Find("Cthulhu/BodyCenter/Spawner").SetActive(false);
		GameObject[] sounds = new[] { "PistolSound", "SquishSound", "ScreamSound", "Explosion" }.Select(name => Play.Spawn(name, new Vector3(0, 0, 0))).ToArray();
		Host.Run(0.02f);
		Assert.All(sounds, sound => Assert.Contains(sound.GetComponents<AudioSource>(), source => source.isPlaying));
		// The Explosion is gone after about 2.1 s, while the other three sounds last longer but
		// are all removed by 10.1 s.
		Host.Run(2.1f);
		Assert.True(sounds[3] == null);
		Assert.All(sounds.Take(3), sound => Assert.True(sound != null));
		Host.Run(8);
		Assert.All(sounds, sound => Assert.True(sound == null));
	}

	[Fact]
	public void ASpikeSticksInTheFirstTentacleItTouches() {
		Play.Level(1);
		GameObject spike = Play.Spawn("Spike", new Vector3(10, 0, 0));
		Host.Contact(spike, Play.Segment(1));
		// The spike parents itself to the segment, moves to layer 8, takes the Tentacle tag and
		// stops being a trigger.
		Assert.Same(Play.Segment(1).transform, spike.transform.parent);
		Assert.Equal(8, spike.layer);
		Assert.Equal("Tentacle", spike.tag);
		Assert.False(spike.GetComponent<BoxCollider2D>().isTrigger);
	}
}
