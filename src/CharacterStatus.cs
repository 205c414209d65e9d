using UnityEngine;

/// <summary>
/// Health, strength, speed and selection of the Paladin, a villager or a plague knight. It drives
/// the damage cycle that InflictDamage sets up, and removes the character once its health is gone.
/// </summary>
public class CharacterStatus : MonoBehaviour {

	public float health = 100;
	public float maxHealth = 100;
	public float attackStrength = 10;
	public float speed = 2;
	public bool isDead;

	private bool isSelected;
	private bool wasJustSelected;
	private bool isInspired;

	void Update () {
		if(health <= 0) {
			if(!isDead) {
				isDead = true;
				GetComponentInChildren<DestroyCharacter>().KillCharacter();
			}
			return;
		}

		InflictDamage damage = GetComponent<InflictDamage>();
		if(damage == null || !damage.IsAttacking()) {
			return;
		}

		// One hit lands each time the wait reaches totalWaitTime
		damage.currentWaitTime += Time.deltaTime;
		if(damage.currentWaitTime < damage.totalWaitTime) {
			return;
		}
		damage.currentWaitTime = 0;

		// Inspired characters hit twice as hard
		float strength = isInspired ? attackStrength * 2 : attackStrength;
		CharacterStatus enemy = damage.GetEnemyStatus();
		BuildingStatus building = damage.GetBuildingStatus();
		if(enemy != null && !enemy.isDead && GetComponent<Collider2D>().IsTouching(enemy.GetComponent<Collider2D>())) {
			enemy.health -= strength;
		}
		else if(building != null && !building.isDestroyed) {
			building.TakeDamage(strength);
		}
	}

	public float GetSpeed() {
		return speed;
	}

	public void SetSpeed(float newSpeed) {
		speed = newSpeed;
	}

	public bool GetSelectionStatus() {
		return isSelected;
	}

	public void SetSelectionStatus(bool selected) {
		isSelected = selected;
		if(selected) {
			wasJustSelected = true;
		}
	}

	// True once after a selection, so the selecting tap is not taken as a move order
	public bool GetAndUnsetWasJustSelected() {
		bool justSelected = wasJustSelected;
		wasJustSelected = false;
		return justSelected;
	}

	public void setInspired(bool inspired) {
		isInspired = inspired;
	}

	public void KillCharacter() {
		health = 0;
	}
}
