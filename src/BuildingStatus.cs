using UnityEngine;

/// <summary>
/// Tracks a building's health and switches its tags and heart UI between intact and destroyed each
/// frame.
/// </summary>
public class BuildingStatus : MonoBehaviour {
	public Vector3 position;
	public float maxHealth;
	public float health;
	public bool isDestroyed;
	public int healthAmountToUpgrade = 50;
    private bool playingDestroyedCoroutine;
    public int numUpgrades;
    public bool playerIsColliding;

    //private variables which are the UI elements
    private UnityEngine.UI.Image healthHeartFull;
    private UnityEngine.UI.Image healthHeartEmpty;
    private Canvas buildingCanvas;

	public AudioClip destroyed;
	AudioSource audio;

	void Awake() {
		audio = gameObject.GetComponent<AudioSource>();
		position = gameObject.GetComponent<Transform>().position;
		// Buildings start at 60% of maxHealth, so maxHealth must be set before Awake runs.
		health = maxHealth*0.6f;
        buildingCanvas = transform.Find("Canvas").GetComponent<Canvas>();
        healthHeartFull = buildingCanvas.transform.Find("Sprite_HeartFull").GetComponent<UnityEngine.UI.Image>();
        healthHeartEmpty = buildingCanvas.transform.Find("Background").GetComponent<UnityEngine.UI.Image>();
	}

	void Update () {

		// Keep the position up to date as it changes
		position = gameObject.GetComponent<Transform>().position;

		// Check if the building should be destroyed
		if(health <= 0) {

            //Ensures health is not NEGATIVE zero, which means a different state
            health = -100;

			//Building is destroyed
			isDestroyed = true;
			// Change all the attached tag from "Building" to "DestroyedBuilding"
			transform.gameObject.tag = "DestroyedBuilding";
			// Only these three names have a sprite child whose tag is switched; other buildings
			// only retag the root.
			if(transform.name == "Villager_House") {
				transform.Find("Sprite_House").transform.gameObject.tag = "DestroyedBuilding";
			}
			else if(transform.name == "Villager_Silo") {
				transform.Find("Sprite_Silo").transform.gameObject.tag = "DestroyedBuilding";
			}
			else if(transform.name == "Villager_Woodpile") {
				transform.Find("Sprite_Woodpile").transform.gameObject.tag = "DestroyedBuilding";
			}
            //Hide small UI
            healthHeartFull.enabled = false;
            healthHeartEmpty.enabled = false;
		}
		else {
			// Building is NOT destroyed
			isDestroyed = false;
			// Tags are rewritten every frame, so any health above zero, such as from SetHealth,
			// restores the building.
			transform.gameObject.tag = "Building";
			if(transform.name == "Villager_House") {
				transform.Find("Sprite_House").transform.gameObject.tag = "Building";
			}
			else if(transform.name == "Villager_Silo") {
				transform.Find("Sprite_Silo").transform.gameObject.tag = "Building";
			}
			else if(transform.name == "Villager_Woodpile") {
				transform.Find("Sprite_Woodpile").transform.gameObject.tag = "Building";
			}
            
            //Show small UI
            healthHeartFull.enabled = true;
            healthHeartEmpty.enabled = true;
		}

	}


	// A player character's trigger touching the building shows its repair, upgrade and rebuild buttons
	void OnTriggerStay2D(Collider2D coll) {
		if(coll.gameObject.tag == "PlayerCharacter") {
			playerIsColliding = true;
		}
	}

	void OnTriggerExit2D(Collider2D coll) {
		if(coll.gameObject.tag == "PlayerCharacter") {
			playerIsColliding = false;
		}
	}

	private void Destroyed() {
        playingDestroyedCoroutine = true;
        Destroy(gameObject, 0f);
        playingDestroyedCoroutine = false;
	}

	public void TakeDamage(float damage) {
		// Damage is ignored once health reaches zero, so health can go negative by at most one hit
		// before being pinned.
		if(health > 0 && !playingDestroyedCoroutine) {
			audio.PlayOneShot(destroyed);
			health -= damage;
		}
	}

	public Vector2 GetPosition() {
		return position;
	}
	public void SetPosition(Vector2 newPosition) {
		position = newPosition;
	}
	public float GetHealth() {
		return health;
	}
	public void SetHealth(float newHealth) {
		health = newHealth;
	}
	public float GetMaxHealth() {
		return maxHealth;
	}
	public void SetMaxHealth(float newMaxHealth) {
		maxHealth = newMaxHealth;
	}

}
