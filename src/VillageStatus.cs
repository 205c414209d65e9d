/*
 * Holds the village's health, position, building costs and stock of wood, food and villagers,
 * which the building handlers and the tutorial share. Stock changes only through the getters,
 * setters and add/subtract methods. SetWoodAmount has no lower bound, so RepairBuilding and
 * UpgradeBuilding check the cost first. Update clamps health and destroys the object once it
 * reaches zero.
 */
using UnityEngine;

public class VillageStatus : MonoBehaviour {

    public Vector3 position;
    
    public float maxHealth = 100.0f;
    public float health = 100.0f;
    public bool isDestroyed;

    public int totalVillagerNumber;

    public int costToRepair = 1;
    public int costToUpgrade = 2;
    public int costToRebuild = 3;

    private bool playingDestroyedCoroutine = false;

    private int collectedWood = 0;
    private int collectedFood = 0;
    private int collectedVillagers = 0;

    void Awake()
    {
        position = gameObject.GetComponent<Transform>().position;
        health = maxHealth;

        collectedWood = 0;
        collectedFood = 0;
        // Taken once at wake; later changes come only through the add and subtract methods.
        collectedVillagers = GetCurrentCountOfVillagers();
    }


    // Update is called once per frame
    void Update()
    {
        // Refreshed from the transform every frame, so a value from SetPosition lasts only until
        // the next Update.
        position = gameObject.GetComponent<Transform>().position;

        // Damage can push health below zero; e.g. 10 health hit for 25 reads -15 until this clamps
        // it to 0 and marks the village destroyed.
        if (health <= 0)
        {
            health = 0;
            isDestroyed = true;
        }

        if (isDestroyed && !playingDestroyedCoroutine)
            StartCoroutine("Destroyed");
    }

    void Destroyed()
    {
        playingDestroyedCoroutine = true;

        Destroy(gameObject, 0);
        playingDestroyedCoroutine = false;
    }

    public void TakeDamage(float damage)
    {
        // Hits are ignored once health is at or below zero.
        if (health > 0.0f && !playingDestroyedCoroutine)
        {
            health -= damage;
        }
    }

    public Vector2 GetPosition()
    {
        // Converting to Vector2 drops the z coordinate.
        return position;
    }

    public void SetPosition(Vector2 newPosition)
    {
        position = newPosition;
    }

    public float GetHealth()
    {
        return health;
    }

    public void SetHealth(float newHealth)
    {
        health = newHealth;
    }

    public float GetMaxHealth()
    {
        return maxHealth;
    }

    public void SetMaxHealth(float newMaxHealth)
    {
        maxHealth = newMaxHealth;
    }

    public int GetCurrentCountOfVillagers()
    {
        // Every PlayerCharacter-tagged object is counted, so with only the paladin present the
        // result is 0, and with none it is -1.
        GameObject[] villagerObjs = GameObject.FindGameObjectsWithTag("PlayerCharacter");

        // Have to subtract one for paladin
        return villagerObjs.Length - 1;
    }

    public int GetWoodAmount()
    {
        return collectedWood;
    }

    public void SetWoodAmount(int newWoodCount)
    {
        collectedWood = newWoodCount;
    }

    public int GetFoodAmount()
    {
        return collectedFood;
    }

    public void SetFoodAmount(int newFoodCount)
    {
        collectedFood = newFoodCount;
    }

    public int GetVillagerAmount()
    {
        return collectedVillagers;
    }

    public void AddToCollectedVillagers(int changeInCount)
    {
        collectedVillagers += changeInCount;
    }

    public void AddToCollectedWood(int woodToAdd)
    {
        collectedWood += woodToAdd;
    }

    public void AddToCollectedFood(int foodToAdd)
    {
        collectedFood += foodToAdd;
    }

    public void SubtractFromCollectedVillagers(int numToSubtract)
    {
        collectedVillagers -= numToSubtract;
    }

}
