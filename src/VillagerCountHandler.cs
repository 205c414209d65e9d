/*
 * Each frame, finds the "Village" object's VillageStatus, reads the food, wood or villager count
 * chosen by resourceType, and shows it in this object's Text. Start must cache the Text before
 * Update writes to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class VillagerCountHandler: MonoBehaviour
{
	public string resourceType = "Villager";
	private int resourceAmountToAdd;
	private Text currentResourceCollected;

	void Start()
	{
		currentResourceCollected = GetComponent<Text>();
	}

	void Update()
	{
		VillageStatus villageStatus = GameObject.Find("Village").GetComponent<VillageStatus>();
		// An unmatched resourceType keeps the previous value, which starts at 0.
		if(resourceType == "Food")
		{
		    resourceAmountToAdd = villageStatus.GetFoodAmount();

		} else if (resourceType == "Wood"){
			resourceAmountToAdd = villageStatus.GetWoodAmount();
		} else if (resourceType == "Villager"){
			resourceAmountToAdd = villageStatus.GetVillagerAmount();
		}
		// The "00" format pads to at least two digits, so 7 shows ":07" and 123 shows ":123".
		currentResourceCollected.text = ":" + resourceAmountToAdd.ToString("00"); 
	}

	public int GetResourceAmount()
	{
		return 1;
	}
}
