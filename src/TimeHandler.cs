/*
 * Runs the day/night countdown and shows it as minutes and seconds in its own Text. Start copies
 * the starting phase and both durations from WorldStatus. Each Update lowers the timer, writes it
 * back to WorldStatus for other scripts and flips the phase at zero. Nightfall rerolls enemy spawn
 * timing and moves the fog; daybreak counts a survived day and has every resource spawner
 * generate. The tutorial freezes the clock through the reset methods and ends the day early
 * through SetTimeTillTransition.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeHandler : MonoBehaviour {
    public bool isDay = true;
    
    private float dayDurationSeconds;
    private float nightDurationSeconds;

    // The time left in the current day or night
    public float currentTimeTillTransition;

    private Text currentTimeText;

    private WorldStatus wStats;

    /// <summary>
    /// Both spawner lists are gathered once in Awake, so spawners added later are not seen.
    /// </summary>
    private GameObject[] respawns;
    private GameObject[] enemySpawn;

    private MoveFog fog;

    public AudioClip day;
    public AudioClip night;
    private AudioSource audio;

    void Awake()
    {
        wStats = GameObject.Find("World").GetComponent<WorldStatus>();
        fog = GameObject.Find("Fog").GetComponent<MoveFog>();
        audio = gameObject.GetComponent<AudioSource>();
        currentTimeText = GetComponent<Text>();

        respawns = GameObject.FindGameObjectsWithTag("ResourceSpawn");
        enemySpawn = GameObject.FindGameObjectsWithTag("EnemySpawn");
    }

	// Use this for initialization
	void Start () {
        isDay = wStats.isDay;
        dayDurationSeconds = wStats.dayDurationSeconds;
        nightDurationSeconds = wStats.nightDurationSeconds;

        if(isDay)
        {
            currentTimeTillTransition = dayDurationSeconds;
        }
        else
        {
            currentTimeTillTransition = nightDurationSeconds;
        }
	}
	
	// Update is called once per frame
	void Update () {
        
        // At night, once no enemies remain, the clock runs at double speed; e.g. 60 seconds left
        // then last 30 real seconds.
        if(!AreThereEnemiesLeft() && !isDay)
        {
            currentTimeTillTransition -= 2.0f * Time.deltaTime;
        }
        else
        {
            currentTimeTillTransition -= Time.deltaTime;

        }

        wStats.currentTimeTillTransition = currentTimeTillTransition;

        // TransitionTimeOfDay replaces the timer with a full duration, so any overshoot below zero
        // is dropped.
        if (currentTimeTillTransition <= 0)
        {
            TransitionTimeOfDay();
        }


        // The shown time is the truncated time plus one, split into minutes and seconds; e.g.
        // 75.4 gives 1 and 75 - 60 + 1 = 16, shown as 1:16, and 59.5 shows as 1:00.
        int minutes = ((int)currentTimeTillTransition + 1) / 60;
        int seconds = (int)currentTimeTillTransition - (minutes * 60)+1;
        
        currentTimeText.text = minutes.ToString("0") + ":" + seconds.ToString("00");
    }

    // Change from day to night or night to day
    public void TransitionTimeOfDay()
    {
        if (isDay)
        {
            RandomizeEnemySpawnTimes();
            fog.setFogTransitionNight();
            audio.PlayOneShot(night);
            isDay = false;
            wStats.isDay = false;
            currentTimeTillTransition = nightDurationSeconds;
        }
        else
        {
            fog.setFogTransitionDay();
            audio.PlayOneShot(day);
            isDay = true;
            wStats.isDay = true;
            currentTimeTillTransition = dayDurationSeconds;

            wStats.IncrementDaysSurvived();

            for (int i = 0; i < respawns.Length; i++)
                respawns[i].GetComponent<ResourceSpawner>().GenerateResource();
        }
    }

    public void ResetDayTimer()
    { currentTimeTillTransition = dayDurationSeconds; }

    public void ResetNightTimer()
    { currentTimeTillTransition = nightDurationSeconds; }

    bool AreThereEnemiesLeft()
    {
        // Enemies count as left while any spawner can still release some or any enemy is alive.
        // With no EnemySpawn objects the loop never runs and the answer is false.
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("EnemyCharacter");
        for (int i = 0; i < enemySpawn.Length; i++)
        {
            EnemySpawner espawn = enemySpawn[i].GetComponent<EnemySpawner>();
            if (!espawn.isTheSpawnerOutOfEnemies() || enemies.Length > 0)
            {
                return true;
            }
        }

        return false;
    }

    void RandomizeEnemySpawnTimes()
    {
        for (int i = 0; i < enemySpawn.Length; i++)
        {
            EnemySpawner espawn = enemySpawn[i].GetComponent<EnemySpawner>();
            espawn.changeTimeBetweenSpawns();

        }
    }


    public float GetCurrentTimeTillTransition()
    {
        return currentTimeTillTransition;
    }

    public void SetTimeTillTransition(float newTime)
    {
        currentTimeTillTransition = newTime;
    }


    

}
