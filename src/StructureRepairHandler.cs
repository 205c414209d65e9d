/*
 * Drives a building's repair button: it shows the button and its images only during the day while
 * the player touches a damaged building, and hides them otherwise. The building comes from two
 * levels up the hierarchy, the wood stock from the object named Village and the day flag from
 * World. A paid press restores full health and sets the TutorialRepair flag that the tutorial
 * polls.
 */
using UnityEngine;
using UnityEngine.UI;

public class StructureRepairHandler : MonoBehaviour {

    private BuildingStatus bStats;
    private VillageStatus vStats;
    private WorldStatus wStats;

    private Button buttonRepair;
    private Image imageBlank;
    public Image imageRepair;

    public AudioClip repair;
    private AudioSource audio;

    // Use this for initialization
    void Start () {
        audio = gameObject.GetComponent<AudioSource>();
        bStats = transform.parent.parent.GetComponent<BuildingStatus>();
        vStats = GameObject.Find("Village").GetComponent<VillageStatus>();
        wStats = GameObject.Find("World").GetComponent<WorldStatus>();

        buttonRepair = GetComponent<Button>();
        imageBlank = GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
        // Any of full health while touching, no contact, or night hides the button. The upgrade
        // button needs full health, so the two buttons never show together.
        if((bStats.health == bStats.maxHealth && bStats.playerIsColliding ) || !bStats.playerIsColliding || !wStats.isDay)
        {
            buttonRepair.enabled = false;
            imageRepair.enabled = false;
            imageBlank.enabled = false;
        }
        else if(bStats.health != bStats.maxHealth && bStats.health >= 0 && bStats.playerIsColliding && wStats.isDay)
        {
            buttonRepair.enabled = true;
            imageRepair.enabled = true;
            imageBlank.enabled = true;
        }
	}

    public void RepairBuilding()
    {
        // Without enough wood nothing happens and no sound plays; e.g. with 3 wood and the default
        // cost of 1, health returns to maxHealth and 2 wood remain.
        if (vStats.GetWoodAmount() >= vStats.costToRepair)
        {
            PlayerPrefs.SetInt("TutorialRepair", 1);
            bStats.health = bStats.maxHealth;
            vStats.SetWoodAmount(vStats.GetWoodAmount() - vStats.costToRepair);
            audio.PlayOneShot(repair);
        }
    }
}
