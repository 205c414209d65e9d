using UnityEngine;
using UnityEngine.UI;

//Code sourced from http://answers.unity3d.com/questions/1200919/how-to-count-and-display-an-int-in-unity-ui-text.html
public class ResourceCountHandler : MonoBehaviour
{
    //This variable could be Food, Wood or Villager, the result of this will determine which resource to display
    public string resourceType = "Food";

    //Stores a reference to the text handler we are changing
    private Text currentResourceCollected;
    private int resourceAmountToAdd; //This variable shall hold the amount of the type of resource we are adding to the game
    private WorldStatus wStat;
    private VillageStatus vStat;

    // Use this for initialization
    void Start()
    {
        currentResourceCollected = GetComponent<Text>();
        wStat = GameObject.Find("World").GetComponent<WorldStatus>();
        vStat = GameObject.Find("Village").GetComponent<VillageStatus>();
    }

    // Update is called once per frame
    void Update()
    {
        if (this.resourceType == "Food")
        {
            resourceAmountToAdd = vStat.GetFoodAmount();
            // The format "00" pads to two digits; for example, 7 shows as "07".
            currentResourceCollected.text = this.resourceAmountToAdd.ToString("00");
        }
        else if(this.resourceType == "Wood")
        {
            resourceAmountToAdd = vStat.GetWoodAmount();
            currentResourceCollected.text = this.resourceAmountToAdd.ToString("00");
        }
        else if(this.resourceType == "Villager")
        {
            // The villager limit is half the number of homes with integer division; for example, 5
            // homes give 2.
            var villagerLimit = wStat.GetNumberOfVillagerHomes() / 2;

            resourceAmountToAdd = vStat.GetVillagerAmount();

            // The village count is lowered by 1 on each frame it is above the limit, so the shown
            // number settles at the limit.
            if(resourceAmountToAdd > villagerLimit)
            {
                vStat.SubtractFromCollectedVillagers(1); //If the current villagers raises to be bigger than the limit, then only show to the player the capacity limit
            }
            currentResourceCollected.text = this.resourceAmountToAdd.ToString("0") + "/" + villagerLimit.ToString("0");
        }
    }

    //This function modifies the total amount of resouce criteria availablein the player's amount of resources
    public void AddResource(int resourceAmountToAdd = 1)
    {

    }

    //A helper function that shall set the amount of resouce that should be added
    public int GetResourceAmount()
    {
        
        // Always returns 1.
        return 1;
    }
}
