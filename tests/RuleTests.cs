/*
 * Checks the limits that the level's behaviour depends on: the body's size bounds, explosion
 * immunity, the sound manager's cap per clip, and the order of objectives.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the level's jobs rest on.
public class RuleTests {
	[Fact]
	public void TheBodyStopsGrowingAtNineAndLosesAtAQuarterOfItsStartingSize() {
		Play.Level(1);
		// Growth is capped at 9, and reaching the cap fires triggerDevouring.
		Body.body.ChangeSize(20);
		Assert.Equal(9, Body.body.size);
		Assert.Equal("triggerDevouring", GameObject.Find("BodyCenter").GetComponent<Animator>().triggers.Last());
		// 9 − 8.7 leaves 0.3 and the level continues. A further 0.06 leaves 0.24, below 0.25, and
		// Lose loads.
		Body.body.ChangeSize(-8.7f);
		Assert.Equal("ObjectiveMode", Application.loadedLevelName);
		Body.body.ChangeSize(-0.06f);
		Assert.Equal("Lose", Application.loadedLevelName);
	}

	[Fact]
	public void AnExplosionHitsTheBodyAtMostOncePerImmunityWindow() {
		Play.Level(1);
		GameObject center = GameObject.Find("Cthulhu/BodyCenter");
		Host.Run(1.2f);
		GameObject explosion = Play.Spawn("Explosion", center.transform.position);
		Host.Contact(explosion, center);
		// Two contacts in a row cost only 0.1. After 1.3 s, a third contact costs another 0.1.
		Host.Contact(explosion, center);
		Assert.Equal(0.9f, Body.body.size, 4);
		Host.Run(1.3f);
		Host.Contact(explosion, center);
		Assert.Equal(0.8f, Body.body.size, 4);
	}

	[Fact]
	public void TheSoundManagerStopsTheOldestSoundOfAKindPastItsCap() {
		Play.Level(1);
		SoundManager manager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
		AudioSource[] shots = Enumerable.Range(0, 5).Select(i => Host.Make("Shot").AddComponent<AudioSource>()).ToArray();
		foreach (AudioSource shot in shots) {
			shot.clip = new AudioClip { name = "PistolShot", length = 1 };
			manager.PlaySound(shot);
		}
		// After five PistolShot plays and one play of another kind, only shots[0], the oldest, has
		// stopped.
		manager.PlaySound(GameObject.Find("BodyCenter").GetComponents<AudioSource>()[0]);
		Assert.False(shots[0].isPlaying);
		Assert.All(shots.Skip(1), shot => Assert.True(shot.isPlaying));
	}

	[Fact]
	public void TheArrowPassesOverReachedObjectivesAndVictoryWaitsForTheLast() {
		Play.Level(1);
		Transform arrow = GameObject.Find("Canvas/Arrow").transform;
		Host.Run(0.02f);
		// The arrow first points straight down toward Objective1. Once that objective is reached,
		// it points along +x toward the next.
		Assert.Equal(-1, arrow.right.y, 3);
		GameObject center = GameObject.Find("Cthulhu/BodyCenter");
		Host.Contact(GameObject.Find("Objective1"), center);
		Host.Run(2.5f);
		Assert.Equal(1, arrow.right.x, 3);
		Host.Contact(GameObject.Find("Objective2"), center);
		Host.Run(0.02f);
		Assert.Equal("ObjectiveMode", Application.loadedLevelName);
		Host.Contact(GameObject.Find("Objective3"), center);
		Host.Run(0.02f);
		// Victory loads only once Objective3 is reached, not after Objective2.
		Assert.Equal("Victory", Application.loadedLevelName);
	}
}
