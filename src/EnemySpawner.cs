using UnityEngine;

/// <summary>
/// Spawns plague knights at this spawner's position at night, up to the wave's count, one per
/// respawn interval.
/// </summary>
public class EnemySpawner : MonoBehaviour 
{

	private float deltaTimeBetweenSpawns;
	private bool isDay;
	public float timeToRespawnEnemy;
	public float randomTimeToSpawnModifier = 25;
	private float enemyTotalThisNight;
	private bool outOfEnemies;
	
	
	void Start () 
	{
		outOfEnemies = true;

		WorldStatus worldState = GameObject.Find("World").GetComponent<WorldStatus>();

		deltaTimeBetweenSpawns = timeToRespawnEnemy;

		isDay = worldState.getIsDay();
		
		// Spawns one knight at once when the scene starts at night.
		if(isDay)
		{
			return;
		}

		GameObject plagueKnight = Instantiate(Resources.Load("Plague Knight"), Vector3.zero
		                                            , Quaternion.identity) as GameObject;
		plagueKnight.transform.position = gameObject.transform.position;
		
		deltaTimeBetweenSpawns = 0;
		enemyTotalThisNight += 1;
	}

	
	// Update is called once per frame
	void Update () 
	{
		WorldStatus worldState = GameObject.Find("World").GetComponent<WorldStatus>();
		isDay = worldState.getIsDay();

		// By day the per-night count resets so the next night starts a fresh wave.
		if (isDay)
		{
			//we are out of enemies, need to reset boolean for day time
			outOfEnemies = true;

			enemyTotalThisNight = 0;

			return;
		}

		if (deltaTimeBetweenSpawns > timeToRespawnEnemy) 
		{
			WaveController waveController = GetComponent<WaveController>();
			waveController.HowManyEnemiesThisWave(); 
			float numberOfEnemies = waveController.getHowManyEnemiesThisWave();

			if (enemyTotalThisNight < numberOfEnemies)
			{
				GameObject plagueKnight = Instantiate(Resources.Load("Plague Knight"), Vector3.zero
				                                            , Quaternion.identity) as GameObject;
				plagueKnight.transform.position = gameObject.transform.position;
				// Resetting here and returning skips this frame's timer increment, so the next
				// spawn waits a full interval.
				deltaTimeBetweenSpawns = 0;
				enemyTotalThisNight += 1;

				outOfEnemies = false;
				return;
			}
			else
			{
				outOfEnemies = true;
			}
		}

		deltaTimeBetweenSpawns += Time.deltaTime;
	}


	//function that will allow to get out of enemies boolean
	public bool isTheSpawnerOutOfEnemies()
	{
		return outOfEnemies;
	}
	
	//function randomly changes how much time needs to expire before a plague knight is spawned from this source
	public void changeTimeBetweenSpawns()
	{
		// Picks an interval within 10 s either side of the modifier, e.g. 25 gives 15 to 35 s.
		timeToRespawnEnemy = Random.Range(randomTimeToSpawnModifier - 10, randomTimeToSpawnModifier + 10);
	}
}
