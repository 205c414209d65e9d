/*
 * Drives a building's upgrade button, the counterpart of the repair button: it shows only during
 * the day while the player touches a building at full health. A paid press raises maxHealth by
 * healthAmountToUpgrade and refills health. It also bumps numUpgrades, which UpgradeHandler turns
 * into badges, and sets the TutorialUpgradeBuilding flag the tutorial waits on.
 */
using UnityEngine;
using UnityEngine.UI;

public class StructureUpgradeHandler : MonoBehaviour {

    private BuildingStatus bStats;
    private VillageStatus vStats;
    private WorldStatus wStats;

    private Button buttonUpgrade;
    private Image imageBlank;
    public Image imageUpgrade;

    public AudioClip upgrade;
    private AudioSource audio;


    void Awake()
    {
        audio = gameObject.GetComponent<AudioSource>();
    }

	// Use this for initialization
	void Start () {
        bStats = transform.parent.parent.GetComponent<BuildingStatus>();
        vStats = GameObject.Find("Village").GetComponent<VillageStatus>();
        wStats = GameObject.Find("World").GetComponent<WorldStatus>();

        buttonUpgrade = GetComponent<Button>();
        imageBlank = GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
        if ((bStats.health != bStats.maxHealth && bStats.playerIsColliding ) || !bStats.playerIsColliding || !wStats.isDay)
        {
            buttonUpgrade.enabled = false;
            imageUpgrade.enabled = false;
            imageBlank.enabled = false;
        }
        else if (bStats.health == bStats.maxHealth && bStats.playerIsColliding && wStats.isDay)
        {
            buttonUpgrade.enabled = true;
            imageUpgrade.enabled = true;
            imageBlank.enabled = true;
        }
	}

    public void UpgradeBuilding()
    {
        
        // Example with the default cost of 2: 5 wood becomes 3, while with 1 wood the press is
        // ignored.
        if (vStats.GetWoodAmount() >= vStats.costToUpgrade)
        {
            PlayerPrefs.SetInt("TutorialUpgradeBuilding", 1);
            bStats.maxHealth += bStats.healthAmountToUpgrade;
            // Health is set after the raise so the building starts its new tier full.
            bStats.health = bStats.maxHealth;
            bStats.numUpgrades++;
            vStats.SetWoodAmount(vStats.GetWoodAmount() - vStats.costToUpgrade);
            audio.PlayOneShot(upgrade);
        }

    }
}
