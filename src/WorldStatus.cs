using UnityEngine;

/// <summary>
/// Holds the time of day, the days survived and the injured villagers waiting in the world, shared
/// by the clock, the spawners and the UI.
/// </summary>
public class WorldStatus : MonoBehaviour {

	public bool isDay = true;
	public int daysSurvived = 1;
	public float dayDurationSeconds = 180;
	public float nightDurationSeconds = 90;

	// Written by TimeHandler every frame
	public float currentTimeTillTransition;

	private int injuredVillagerCount;

	public bool getIsDay() {
		return isDay;
	}

	public int GetDaysSurvived() {
		return daysSurvived;
	}

	public void IncrementDaysSurvived() {
		daysSurvived++;
	}

	public int GetInjuredVillagerCount() {
		return injuredVillagerCount;
	}

	public void IncrementInjuredVillagerCount() {
		injuredVillagerCount++;
	}

	public void DecrementInjuredVillagerCount() {
		injuredVillagerCount--;
	}

	// Only standing houses count; destroyed ones are retagged
	public int GetNumberOfVillagerHomes() {
		int homes = 0;
		foreach(GameObject building in GameObject.FindGameObjectsWithTag("Building")) {
			if(building.name == "Villager_House") {
				homes++;
			}
		}
		return homes;
	}
}
