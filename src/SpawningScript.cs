/*
 * Spawns enemies on a circle of radius spawnDistance around this object, with each kind on its own
 * frame counter checked every fixed step. Police, bomb, tank, helicopter and migo intervals are
 * divided by half the tentacle count, so more tentacles spawn them faster. Bystanders and spikes
 * keep fixed intervals. Tanks, helicopters and migos begin only after their delays pass. Before
 * each spawn, objects tagged Enemy are counted, and the spawn is skipped while that count is at or
 * above maxEnemies.
 */
using UnityEngine;

public class SpawningScript : MonoBehaviour {

	public int currentEnemies;
	public GameObject bystander;
	public GameObject policeMan;
	public GameObject bomb;
	public GameObject tank;
	public GameObject helo;
	public GameObject migo;
	public GameObject spike;

	public int policeSpawnTimer=240;
	public int minPoliceSpawnTimer=120;
	public int policeSpawnDecrement = 1;
	private int policeCounter = 0;
	public int bystanderSpawnTimer=240;
	public int minBystanderSpawnTimer=120;
	public int bystanderSpawnDecrement = 1;
	private int bystanderCounter = 0;
	public int bombSpawnTimer=500;
	public int minBombSpawnTimer=300;
	public int bombSpawnDecrement = 1;
	private int bombCounter = 0;
	public float timeTilltanks=60;
	public int tankSpawnTimer=240;
	public int mintankSpawnTimer=120;
	public int tankSpawnDecrement = 1;
	private int tankCounter = 0;
	public float timeTillHelos=90;
	public int heloSpawnTimer=240;
	public int minheloSpawnTimer=120;
	public int heloSpawnDecrement = 1;
	private int heloCounter = 0;
	public float timeTillMigos=120;
	public int migoSpawnTimer=360;
	public int minmigoSpawnTimer=240;
	public int migoSpawnDecrement = 1;
	private int migoCounter = 0;
	public int spikeSpawnTimer=1800;
	private int spikeCounter = 0;
	public int maxEnemies=200;
	public float spawnDistance=12;
	// Use this for initialization
	void Start () {
		// These lines turn the delays into absolute times, so each of these fields then holds the
		// moment its kind starts spawning rather than a duration.
		timeTilltanks = timeTilltanks + Time.time;
		timeTillHelos = timeTillHelos + Time.time;
		timeTillMigos = timeTillMigos + Time.time;
	}

	void FixedUpdate () {
		// For example, 240 frames with 4 tentacles gives 240/2 = 120 frames, and with 1 tentacle
		// it gives 480. With zero tentacles the float divisor is zero, so the threshold becomes
		// infinity and police stop spawning.
		if (policeCounter> policeSpawnTimer/(Body.body.number_of_tentacles*0.5f)) 
		{
			currentEnemies =GameObject.FindGameObjectsWithTag ("Enemy").Length;
			// At the cap the counter is not reset, so the spawn is retried on every following step
			// until there is room.
			if (currentEnemies < maxEnemies) 
			{
				policeCounter = 0;
				// The normalized random point lies on the unit circle, so every spawn lands
				// exactly spawnDistance away.
				Instantiate (policeMan, this.transform.position + ((Vector3)Random.insideUnitCircle.normalized) * spawnDistance, this.transform.rotation);
			}
		}
		policeCounter++;
		if (bystanderCounter> bystanderSpawnTimer) 
		{
			currentEnemies =GameObject.FindGameObjectsWithTag ("Enemy").Length;
			if (currentEnemies < maxEnemies) 
			{
				bystanderCounter = 0;
				Instantiate (bystander, this.transform.position + ((Vector3)Random.insideUnitCircle.normalized) * spawnDistance, this.transform.rotation);
			}
		}
		bystanderCounter++;
		if (bombCounter> bombSpawnTimer /(Body.body.number_of_tentacles*0.5f)) 
		{
			currentEnemies =GameObject.FindGameObjectsWithTag ("Enemy").Length;
			if (currentEnemies < maxEnemies) 
			{
				bombCounter = 0;
				Instantiate (bomb, this.transform.position + ((Vector3)Random.insideUnitCircle.normalized) * spawnDistance, this.transform.rotation);
			}
		}
		bombCounter++;
		if (Time.time > timeTilltanks) 
		{
			if (tankCounter > tankSpawnTimer/(Body.body.number_of_tentacles*0.5f)) 
			{
				currentEnemies =GameObject.FindGameObjectsWithTag ("Enemy").Length;
				if (currentEnemies < maxEnemies) 
				{
					tankCounter = 0;
					Instantiate (tank, this.transform.position + ((Vector3)Random.insideUnitCircle.normalized) * spawnDistance, this.transform.rotation);
				}
			}
			// The counter only advances after the delay, so the first tank needs the full interval
			// counted from that time.
			tankCounter++;
		}
		if (Time.time > timeTillHelos) 
		{
			if (heloCounter > heloSpawnTimer/(Body.body.number_of_tentacles*0.5f)) 
			{
				currentEnemies =GameObject.FindGameObjectsWithTag ("Enemy").Length;
				if (currentEnemies < maxEnemies) 
				{
					heloCounter = 0;
					Instantiate (helo, this.transform.position + ((Vector3)Random.insideUnitCircle.normalized) * spawnDistance, this.transform.rotation);
				}
			}
			heloCounter++;
		}
		if (Time.time > timeTillMigos) 
		{
			if (migoCounter > migoSpawnTimer/(Body.body.number_of_tentacles*0.5f)) 
			{
				currentEnemies =GameObject.FindGameObjectsWithTag ("Enemy").Length;
				if (currentEnemies < maxEnemies) 
				{
					migoCounter = 0;
					Instantiate (migo, this.transform.position + ((Vector3)Random.insideUnitCircle.normalized) * spawnDistance, this.transform.rotation);
				}
			}
			migoCounter++;
		}
		if (spikeCounter> spikeSpawnTimer) 
		{
			currentEnemies =GameObject.FindGameObjectsWithTag ("Enemy").Length;
			if (currentEnemies < maxEnemies) 
			{
				spikeCounter = 0;
				// Spikes get a random whole-degree rotation about z from 0 to 359.
				Instantiate (spike, this.transform.position + ((Vector3)Random.insideUnitCircle.normalized) * spawnDistance, Quaternion.AngleAxis(Random.Range(0,360), Vector3.forward));
			}
		}
		spikeCounter++;
	}
}
