/*
 * Fades the building sprite as it takes damage: each frame the alpha becomes current health
 * divided by maximum health from the parent's BuildingStatus, so half health draws it half
 * transparent.
 */
using UnityEngine;

public class ShowBuildingDestruction : MonoBehaviour {

	private SpriteRenderer buildingFullHealth;
	private float healthProportion;
	
	// Use this for initialization
	void Start () {
		buildingFullHealth = gameObject.GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		float currentHealth = gameObject.GetComponentInParent<BuildingStatus> ().GetHealth ();
		float maxHealth = gameObject.GetComponentInParent<BuildingStatus> ().GetMaxHealth ();

		healthProportion = currentHealth / maxHealth;

		buildingFullHealth.color = new Color (buildingFullHealth.color.r, buildingFullHealth.color.g, buildingFullHealth.color.b, healthProportion);

	}
}
