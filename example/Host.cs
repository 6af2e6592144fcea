using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the game's scripts: builds in code the prefabs and scenes that they load,
/// sets the layer names, runs frames and reports the contacts that a physics engine would.
/// </summary>
public static class Host {
	public const string JoinScreen = "PlayerJoin";
	public const int Players = 17;
	static readonly Sprite blank = new Sprite { name = "Blank" };
	static bool registered;

	// A fresh start of the game, on its join screen unless a level is named.
	public static void Start(string level = JoinScreen) {
		if (!registered) {
			registered = true;
			LayerMask.SetName(8, "Tentacle");
			LayerMask.SetName(9, "Body");
			LayerMask.SetName(12, "Obstacle");
			RegisterPrefabs();
			Application.AddScene(JoinScreen, BuildJoinScreen);
			Application.AddScene("ObjectiveMode", BuildObjectiveMode);
			Application.AddScene("Victory", BuildScoreScreen);
			Application.AddScene("Lose", BuildScoreScreen);
		}
		Application.Reset();
		UnityEngine.Random.InitState(1);
		Application.LoadLevel(level);
	}

	public static void Run(float seconds) {
		for (int frame = 0; frame < System.Math.Round(seconds / 0.02f); frame++) Application.RunFrame();
	}

	// Reports a contact in the given phase (Enter or Stay) to both objects: a trigger when either
	// collider is one, else a collision.
	public static void Contact(GameObject a, GameObject b, string phase = "Enter") {
		Collider2D collider_a = a.GetComponent<Collider2D>(), collider_b = b.GetComponent<Collider2D>();
		if (!collider_a.enabled || !collider_b.enabled) return;
		bool trigger = collider_a.isTrigger || collider_b.isTrigger;
		string message = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
		a.SendMessage(message, trigger ? collider_b : new Collision2D(collider_b));
		b.SendMessage(message, trigger ? collider_a : new Collision2D(collider_a));
	}

	public static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", int layer = 0) {
		var made = new GameObject(name) { tag = tag, layer = layer };
		made.transform.SetParent(parent?.transform);
		return made;
	}

	static GameObject Prefab(string name, string tag = "Untagged", int layer = 0) {
		GameObject prefab = Make(name, null, tag, layer);
		prefab.AddComponent<SpriteRenderer>().sprite = blank;
		prefab.AddComponent<Rigidbody2D>();
		prefab.AddComponent<CircleCollider2D>();
		return prefab;
	}

	static void Sounds(GameObject on, params string[] clips) {
		foreach (string clip in clips) on.AddComponent<AudioSource>().clip = new AudioClip { name = clip, length = 1 };
	}

	static void RegisterPrefabs() {
		Score score = Make("Score").AddComponent<Score>();
		for (int i = 0; i < Players; i++) score.colour_list.Add(Hue(i / (float)Players));
		Resources.Add("Score", score.gameObject);

		GameObject tentacle = Make("PlayerTentacle");
		GameObject segment = Prefab("BodySegment", "Tentacle", 8);
		segment.transform.SetParent(tentacle.transform);
		segment.AddComponent<HingeJoint2D>();
		segment.AddComponent<TentacleSegment>().dead_sprite = new Sprite { name = "DeadTentacle" };
		GameObject tip = Make("TentacleTip", tentacle);
		tip.transform.position = new Vector3(0, 2, 0);
		tip.AddComponent<PlayerController>();
		tip.AddComponent<Rigidbody2D>();
		tip.AddComponent<SpriteRenderer>().sprite = blank;
		Resources.Add("PlayerTentacle", tentacle);

		Resources.Add("PistolSound", Sound<PistolSoundDie>("PistolSound", "PistolShot"));
		Resources.Add("SquishSound", Sound<SquishSound>("SquishSound", "SquishSound"));
		Resources.Add("ScreamSound", Sound<SoundDieOverTime>("ScreamSound", "Scream1", "Scream2"));

		GameObject smear = Make("BloodSmear");
		smear.AddComponent<SpriteRenderer>().sprite = blank;
		Resources.Add("BloodSmear", smear);
		GameObject corpse = Prefab("Corpse", "Corpse");
		corpse.AddComponent<CorpseScript>();
		Resources.Add("Corpse", corpse);

		GameObject bullet = Prefab("Bullet", "Bullet");
		bullet.AddComponent<BulletScript>().speed = 10;
		Resources.Add("Bullet", bullet);
		GameObject magic_bullet = Prefab("MagicBullet", "Bullet");
		magic_bullet.AddComponent<magicBulletScript>().speed = 10;
		Resources.Add("MagicBullet", magic_bullet);
		GameObject explosion = Prefab("Explosion", "Bullet");
		explosion.GetComponent<CircleCollider2D>().isTrigger = true;
		explosion.GetComponent<CircleCollider2D>().radius = 3;
		explosion.AddComponent<BulletScript>().speed = 0;
		Sounds(explosion, "Explosion", "Explosion");
		explosion.AddComponent<SoundDieOverTime>();
		explosion.AddComponent<DieOverTime>();
		Resources.Add("Explosion", explosion);

		SpawningScript spawner = Make("Spawner").AddComponent<SpawningScript>();
		spawner.policeMan = Chaser<PoliceBehaviour>("PoliceMan", bullet, corpse, smear);
		spawner.tank = Chaser<TankScript>("Tank", bullet, corpse, smear);
		spawner.helo = Chaser<HeloScript>("Helo", bullet, corpse, smear);
		spawner.helo.GetComponent<CircleCollider2D>().isTrigger = true;
		spawner.migo = Chaser<MigoScript>("Migo", magic_bullet, corpse, smear);
		spawner.bystander = Prefab("Bystander", "Enemy");
		RunAway runner = spawner.bystander.AddComponent<RunAway>();
		runner.corpse = corpse.transform;
		runner.bloodSmear = smear;
		spawner.bomb = Prefab("Bomb", "Enemy");
		spawner.bomb.AddComponent<BombScript>().explosion = explosion;
		spawner.spike = Make("Spike");
		spawner.spike.AddComponent<SpriteRenderer>().sprite = blank;
		spawner.spike.AddComponent<BoxCollider2D>().isTrigger = true;
		spawner.spike.AddComponent<Spike>();
		foreach (GameObject enemy in new[] { spawner.policeMan, spawner.tank, spawner.helo, spawner.migo, spawner.bystander, spawner.bomb, spawner.spike }) {
			Resources.Add(enemy.name, enemy);
		}

		GameObject cthulhu = Make("Cthulhu");
		GameObject center = Prefab("BodyCenter", "Body", 9);
		center.transform.SetParent(cthulhu.transform);
		center.GetComponent<CircleCollider2D>().radius = 1;
		Body body = center.AddComponent<Body>();
		center.AddComponent<Animator>();
		Sounds(center, "MonsterNom1", "MonsterNom2", "MonsterWhimper1");
		Make("SoundManager", center, "SoundManager").AddComponent<SoundManager>();
		GameObject eating_radius = Make("EatingRadius", center, "Untagged", 9);
		eating_radius.AddComponent<CircleCollider2D>().isTrigger = true;
		eating_radius.AddComponent<EatingRadius>();
		spawner.transform.SetParent(center.transform);
		GameObject camera = Make("Main Camera", center);
		body.cam = camera.AddComponent<Camera>();
		body.cam.orthographicSize = 15;
		camera.AddComponent<SmoothCameraChange>();
		Resources.Add("Cthulhu", cthulhu);
	}

	static GameObject Sound<T>(string name, params string[] clips) where T : Component {
		GameObject sound = Make(name);
		Sounds(sound, clips);
		sound.AddComponent<T>();
		return sound;
	}

	static GameObject Chaser<T>(string name, GameObject bullet, GameObject corpse, GameObject smear) where T : PoliceBehaviour {
		GameObject chaser = Prefab(name, "Enemy");
		T behaviour = chaser.AddComponent<T>();
		behaviour.bullet = bullet;
		behaviour.corpse = corpse.transform;
		behaviour.bloodSmear = smear;
		return chaser;
	}

	static void BuildJoinScreen() {
		Object.Instantiate(Resources.Load("Score")).name = "Score";
		Make("PlayerJoinScreen").AddComponent<PlayerJoinScreen>();
		Make("Main Camera").AddComponent<Camera>().orthographicSize = 15;
	}

	static void BuildObjectiveMode() {
		Object.Instantiate(Resources.Load("Cthulhu")).name = "Cthulhu";
		GameObject canvas = Make("Canvas");
		Scoreboard scoreboard = canvas.AddComponent<Scoreboard>();
		scoreboard.Kills_Text = Make("Kills", canvas).AddComponent<Text>();
		scoreboard.Size_Text = Make("Size", canvas).AddComponent<Text>();
		scoreboard.Pause_Menu = Make("PauseMenu", canvas);
		scoreboard.Pause_Menu.SetActive(false);
		Make("Arrow", canvas).AddComponent<Arrow>();
		Vector3[] places = { new Vector3(30, 0, 0), new Vector3(0, 40, 0), new Vector3(-50, -20, 0) };
		for (int i = 0; i < places.Length; i++) {
			GameObject objective = Make("Objective" + (i + 1), null, "Objective");
			objective.transform.position = places[i];
			objective.AddComponent<CircleCollider2D>().isTrigger = true;
			objective.AddComponent<ObjectiveScript>();
		}
	}

	static void BuildScoreScreen() {
		GameObject canvas = Make(VNProperties.canvas_name);
		for (int i = 1; i <= Players; i++) Make("Player" + i, canvas).AddComponent<Text>().text = "New Text";
		ScoreScreen screen = canvas.AddComponent<ScoreScreen>();
		screen.totals_text = Make("Totals", canvas).AddComponent<Text>();
	}

	static Color Hue(float hue) => new Color(Mathf.Clamp(System.Math.Abs(hue * 6 - 3) - 1, 0, 1),
		Mathf.Clamp(2 - System.Math.Abs(hue * 6 - 2), 0, 1), Mathf.Clamp(2 - System.Math.Abs(hue * 6 - 4), 0, 1));
}
