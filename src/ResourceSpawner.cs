using UnityEngine;

public class ResourceSpawner : MonoBehaviour
{
    private GameObject resource;
    private Object prefab;
    private WorldStatus wStats;
    private VillageStatus vStat;
    
    public int woodChance = 60;
    public int foodChance = 30;
    public int injuredVillagerChance = 10;


    // Use this for initialization
    void Start()
    {
        this.vStat = GameObject.Find("Village").GetComponent<VillageStatus>();
        this.wStats = GameObject.Find("World").GetComponent<WorldStatus>();

        GenerateRandomResource();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //This function is where we decide to generate a resource and when, since each generation is tied to an event that decides when they get
    //generated, we need to call this function outside of this script
    public void GenerateResource()
    {
        bool isDay = GameObject.Find("World").GetComponent<WorldStatus>().getIsDay();

        int daysSurvived = GameObject.Find("World").GetComponent<WorldStatus>().daysSurvived;

        // Resources are only replaced in the daytime and only after day 1.
        if (isDay && daysSurvived > 1)
        {
            // The old resource is destroyed before a new one is made, so each spawner owns at most
            // one resource at a time.
            Destroy(this.resource, 0f); //Destroy the current resource where it sits
            this.GenerateRandomResource(); //Generate a new random resource in that reserved position
        }
    }

    //This function generatates a random resource probability-wise
    void GenerateRandomResource()
    {
        // The roll is 0 to 99. With the default values, 0 to 9 is injured villager (10%), 10 to
        // 69 is wood (60%) and 70 to 99 is grain (30%).
        int generateRand = Random.Range(0,100);

        if(generateRand < this.injuredVillagerChance)
        {
            int numOfInjuredVillagers = this.wStats.GetInjuredVillagerCount();
            int numOfCollectedVillagers = this.vStat.GetCurrentCountOfVillagers();
            int numOfVillagerHomes = this.wStats.GetNumberOfVillagerHomes();

            //Only spawn if current number of villagers is less than the limit
            if ((numOfVillagerHomes / 2) > (numOfInjuredVillagers + numOfCollectedVillagers))
            {
                prefab = Resources.Load("Injured Villager");
                this.wStats.IncrementInjuredVillagerCount();
            }
            else //Else generate a food resource
            {
                this.prefab = Resources.Load("Grain");
            }
        }
        else if (generateRand >= this.injuredVillagerChance && generateRand < this.injuredVillagerChance + this.woodChance)
        {
            prefab = Resources.Load("Wood Resource");
        }
        else if (generateRand >= this.injuredVillagerChance + this.woodChance)
        {
            prefab = Resources.Load("Grain");
        }

        // Returns null if the prefab is not a GameObject, and the next line would then throw.
        resource = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject; //Instantiate both the prefab and the GameObject itself at a 0, 0 Vector, and identity
        resource.transform.position = this.gameObject.transform.position;                //Apply the position of Vector3 to the instantiated GameObject afterwards
    }
}
