/*
 * Sizes an enemy wave from the days survived reported by the "World" object's WorldStatus.
 */
using UnityEngine;

public class WaveController: MonoBehaviour
{

	public float StartingNumber = 3.0f;

	public float rampInDifficulty = 1.1f;

	private float currentDay;

	private int determineNumberOfEnemiesThisWave;

	void Start()
	{
		WorldStatus worldStatus = GameObject.Find("World").GetComponent<WorldStatus>();
		currentDay = worldStatus.GetDaysSurvived();
	}

	void Update()
	{

	}

	/// <summary>
	/// Call this before getHowManyEnemiesThisWave, which returns 0 until the count has been
	/// computed once.
	/// </summary>
	public void HowManyEnemiesThisWave()
	{
		WorldStatus worldStatus = GameObject.Find("World").GetComponent<WorldStatus>();
		currentDay = worldStatus.GetDaysSurvived();
		// The cast truncates, so on day 5 with the defaults, 3 + 5 × 1.1 = 8.5 gives 8 enemies.
		determineNumberOfEnemiesThisWave = (int)(StartingNumber + ((currentDay) * rampInDifficulty));
	}

	public float getHowManyEnemiesThisWave() {
		return determineNumberOfEnemiesThisWave;
	}
}
