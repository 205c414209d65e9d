/*
 * Shows a building's upgrade count as child badge images, all hidden at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeHandler : MonoBehaviour {
    private BuildingStatus bStats;
    private Image[] upgradeImages;

    // Use this for initialization
    void Start () {
        bStats = transform.parent.parent.GetComponent<BuildingStatus>();
        upgradeImages = GetComponentsInChildren<Image>();
        foreach (Image i in upgradeImages)
            i.enabled = false;
    }
	
	// Update is called once per frame
	void Update () {
	    // Images stay lit once enabled, so upgrades 1 to 3 light indices 0 to 2, and counts of 10
	    // or more add nothing.
	    if(bStats.numUpgrades > 0 && bStats.numUpgrades < 10)
        {
            upgradeImages[bStats.numUpgrades-1].enabled = true;
        }
	}
}
