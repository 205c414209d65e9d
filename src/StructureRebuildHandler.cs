using UnityEngine;
using UnityEngine.UI;

public class StructureRebuildHandler : MonoBehaviour
{
    private BuildingStatus bStats; //This variable stores the status of the building this script is attached to
    private VillageStatus vStats; //This is the player status
    private WorldStatus wStats; //This variable stores the world status of the game
    private Button buttonRebuild; //This variable holds a reference to the script that builds the structure that is being targeted
    private Image imageBlank;
    private Image imageRebuild; //This variable holds a reference to the rebuild image
    public AudioClip repair;
    AudioSource audio;

    // Use this for initialization
    void Start()
    {
        audio = gameObject.GetComponent<AudioSource>();
        bStats = this.transform.parent.parent.GetComponent<BuildingStatus>();
        vStats = GameObject.Find("Village").GetComponent<VillageStatus>();
        wStats = GameObject.Find("World").GetComponent<WorldStatus>();
        buttonRebuild = GetComponent<Button>();
        imageBlank = GetComponent<Image>(); //This is a blank rebuild animation that will help put the animation under all the GUI elements so that you can still see the window commands
        imageRebuild = this.transform.Find("Image_Rebuild").GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // BuildingStatus pins a destroyed building's health at -100, so this test fails for it and
        // the button shows while the player touches it in the daytime.
        if ((bStats.health >= 0 && bStats.playerIsColliding == true) || bStats.playerIsColliding == false || wStats.isDay == false)                  //If our building is already fully restored to full health or the player and the building are not colliding, then we want to hide the rebuild window
        {
            buttonRebuild.enabled = false;                                                                                                          //Disable the button from being pressed if it's not needed
            imageRebuild.enabled = false;
            imageBlank.enabled = false;
        }

        else if(bStats.health <= 0f && bStats.playerIsColliding == true && wStats.isDay == true)
        {
            buttonRebuild.enabled = true;                                                                                                           //Else, enable the button so that we may rebuild the structure
            imageRebuild.enabled = true;
            imageBlank.enabled = true;
        }

        
    }

    public void RebuildBuilding()
    {
        // Rebuilding costs costToRebuild wood; with too little wood, nothing happens.
        if (vStats.GetWoodAmount() >= vStats.costToRebuild)
        {
            PlayerPrefs.SetInt("TutorialRebuild", 1);
            // The building goes straight back to full health.
            this.bStats.health = this.bStats.maxHealth;                                                                               //Set the structures health back to full power
            vStats.SetWoodAmount(vStats.GetWoodAmount() - vStats.costToRebuild);
        }

    }
}
