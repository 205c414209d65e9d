using UnityEngine;

public class CharacterHealthHandler : MonoBehaviour {

	int numFoodCollected;
    VillageStatus villageStatus;
	CharacterStatus characterStatus;

	// Use this for initialization
	void Start () {
        villageStatus = GameObject.Find("Village").GetComponent<VillageStatus>();
		characterStatus = this.gameObject.GetComponent<CharacterStatus>();
	}
	
	// Update is called once per frame
	void Update () {
		// The food count is cached every frame, so a trigger reads the value from the last Update.
		numFoodCollected = villageStatus.GetFoodAmount();
	}

	void OnTriggerEnter2D(Collider2D coll) {
		float characterCurrentHealth = characterStatus.health;
		float characterMaxHealth = characterStatus.maxHealth;
		// "Villager_Silo" is grabing my tag, "PlayerCharacter"
		// If the health silo bumps the player character
		// and the number of food is greater than zero
		// and the health is not already at max health
		// heal the character (1 food, 1 health)
		if (coll.gameObject.name == "Villager_Silo" && this.gameObject.tag == "PlayerCharacter" && numFoodCollected > 0 && characterCurrentHealth != characterMaxHealth) {
			// Update food amount (-1)
			HealCharacter();
		}
	}

	// Decrement the number of found in village status
	// Update the health of the player character
	public void HealCharacter() {
		// Update food amount
		numFoodCollected--;
		// Writes back the cached count minus one, replacing any change made to the village food
		// since the last Update.
		villageStatus.SetFoodAmount(numFoodCollected);
		// Update health of player character
		characterStatus.health = characterStatus.maxHealth;
		// Let the Tutorial script know that the player healed themselves 
		PlayerPrefs.SetInt("TutorialHeal", 1);
	}

}
