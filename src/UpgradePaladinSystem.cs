using UnityEngine;

public class UpgradePaladinSystem : MonoBehaviour
{
    public float incrementForHealthUpgrade = 5;
    public float incrementForAttackStrengthUpgrade = 5;
    public float incrementForSpeedUpgrade = 0.5f;

    // Use this for initialization
    void Start () {
        // This runs once at Start, so each scene load applies the upgrade one time to the object
        // named "Paladin".
        GameObject paladin = GameObject.Find("Paladin");
        CharacterStatus characterStatus = paladin.GetComponent<CharacterStatus>();

        // upgrade maximum health
        characterStatus.maxHealth += incrementForHealthUpgrade;
        
        // reset helath so paladion has new hp - feels better while playing
        characterStatus.health = characterStatus.maxHealth;

        // upgrade attack
        characterStatus.attackStrength += incrementForAttackStrengthUpgrade;
    }
	
	// Update is called once per frame
	void Update () {

    }
}
