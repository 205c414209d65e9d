using System.Collections.Generic;
using UnityEngine;

/// this script dictates the Plague Knights' movements and attack
public class PlagueKnightAI : MonoBehaviour
{
    private Animator m_Anim;                                    //This variable is the animator component
	public GameObject target;       			            	//This variable dictates which GameObject will be the Knights target, which in later iterations of the game can differ between villagers and buildings
    private List<GameObject> possibleTargets;                   //This variable is a list of targets which will be randomly chosen from per each repetition of the destruction -> building rebuilt -> destruction loop
    public bool isMoving;                                       //This variable dictates whether or not the knight is moving
    private CharacterStatus cStats;                             //This variable is an object of the CharacterStatus class, for use in obtaining the statistics of the PlagueKnight
    private float moveSpeed;                                    //This variable is the speed at which the Plague Knight will move at and is acquired from his associated status script
    private Vector2 preCurr;                                    //This variable shall be vital for score pathfinding later on
    private Vector2 prevObstacle;                               //This variable shall be vital for score pathfinding later on

    // Use this for initialization
    void Start()
    {
        // Fills possibleTargets before ChooseRandomBuildingOrVillager runs below, since that
        // method reads the list and would throw on a null list.
        SetAllPossibleTargets();
        m_Anim = GetComponentInChildren<Animator>();                                //This variable is connected to the animOwner which is used to store and modify the prefab's animator component
        target = ChooseRandomBuildingOrVillager();                                  //We will choose the target from a list of all possible targets right here
        // cStats is fetched after the first target is chosen; moveSpeed is read from it once here,
        // so later changes to CharacterStatus.speed do not reach this knight.
        cStats = gameObject.GetComponent<CharacterStatus>();
        prevObstacle = Vector2.zero;
        // preCurr and prevObstacle hold the last tile and obstacle seen by CalcOpenPath; they
        // start from the spawn point and zero so the first side-step check has a defined value.
        preCurr = transform.position;
        moveSpeed = cStats.speed;
        isMoving = true;
    }

    // Update is called once per frame
    void Update()
    {
        //Check if it is daytime, if so, kill the PlagueKnight straight away
        bool isDay = GameObject.Find("World").GetComponent<WorldStatus>().getIsDay();
        if(isDay == true)
        {
            // Daytime does not destroy the knight directly; it sets health to zero and leaves the
            // removal to whatever reads CharacterStatus.health.
            CharacterStatus plagueKnightStats = this.gameObject.GetComponent<CharacterStatus>();
            plagueKnightStats.health = 0f;
        }

        //Hacky fix for a bug where the Plague Knight might target the fences around the Villagers point of landing on the first day so that they can build a proper home there
        if (this.target != null && this.target.tag != "Building" && this.target.tag != "PlayerCharacter")
        {
            // Only targets tagged Building or PlayerCharacter are kept; anything else is cleared
            // here so the block below picks a new one this same frame.
            this.target = null;
        }

        //Checks whether or not a target is present, and if not, makes it so that the Plague Knight no longer follows the path to its current target
        if (this.target == null)
        {
            // Destroyed targets show up as null in the list, so the list is pruned before a new
            // random pick is made from it.
            UpdateAllPossibleTargets();
            target = ChooseRandomBuildingOrVillager();
            // The obstacle memory is reset so a side-step chosen for the old target does not carry
            // over to the new one.
            prevObstacle = Vector2.zero;
            preCurr = transform.position;

            if (this.target == null)
            {
                // With no target left, the knight stays still this frame and tries again next
                // frame.
                return;
            }
            this.isMoving = true;
        }

        //Calculates the direction the Knight should go in if it must avoid an obstacle, else he shall continue to his destination from before
        if (this.isMoving == true)
        {
            Vector2 finalDir = this.CalcOpenPath();

            //If the calculated path is blocked, then the values shall be 0 and 0 in which case the knight shall persue his target
            Vector3 direction;
            Vector3 moveToLoc;
            // A zero vector from CalcOpenPath means no neighbouring tile is blocked, so the knight
            // heads straight for the target.
            if (finalDir.x == 0 && finalDir.y == 0)
            {
                direction = target.transform.position - this.transform.position;
                moveToLoc = target.transform.position;
            }
            else//If the path is blocked the knight must adjust his path
            {
                // Otherwise finalDir is a unit step such as (1, 0), and the knight heads for the
                // point one unit away in that direction.
                Vector3 stepPos = new Vector3(finalDir.x, finalDir.y, 0);
                stepPos += this.transform.position;
                direction = stepPos - this.transform.position;
                moveToLoc = stepPos;
            }

            // Scaling by deltaTime makes the speed units per second; for example, speed 2 at 0.02
            // s per frame moves 0.04 units this frame.
            float step = this.moveSpeed * Time.deltaTime;

            // Atan2 gives the heading in degrees in the range -180 to 180; for example, a target
            // straight above gives 90.
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

            //This line of code will set the optimal angle at which the sprite will be rotated in order to move in the right direction given the angle it needs to move at
            angle -= 110;

            //This will rotate the sprite
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));

            //This is the actual movement code, it is literally just a function that moves the object towards a direction
            transform.position = Vector3.MoveTowards(transform.position, moveToLoc, step);
        }
    }

    //Function finds all GameObjects in the scene tagged as "PlayerCharacter"
    GameObject[] FindAllVillagers()
    {
        GameObject[] characters = GameObject.FindGameObjectsWithTag("PlayerCharacter");
        return characters;
    }

    //Function finds all GameObjects in the scene tagged as "Building"
    GameObject[] FindAllBuildings()
    {
        GameObject[] buildings = GameObject.FindGameObjectsWithTag("Building");
        return buildings;
    }

    //Function finds all GameObjects in the scene tagged as "Fence"
    GameObject[] FindAllFences()
    {
        GameObject[] fences = GameObject.FindGameObjectsWithTag("Fence");
        return fences;
    }

    //Function finds all GameObjects in the scene tagged as "Fog"
    GameObject[] FindAllFog()
    {
        GameObject[] fog = GameObject.FindGameObjectsWithTag("Fog");
        return fog;
    }

    //Function finds all GameObjects in the scene tagged as "Obstacle"
    GameObject[] FindRestOfObstacles()
    {
        GameObject[] rest = GameObject.FindGameObjectsWithTag("Obstacle");
        return rest;
    }

    //This function chooses a villager as a target in the scene
    GameObject ChooseRandomVillager()
    {
        GameObject[] characters = FindAllVillagers();                                                   //First, Find all youtn defenders present in the scene, since the PlagueKnights should refrain from attacking walls

        if (characters.Length == 0)                                                                     //If there are no other villagers in the scene, then return nothing
        {
            return null;
        }

        // The int overload of Random.Range excludes the upper bound, so the index is always valid
        // for a non-empty array.
        int villagerIndex = Random.Range(0, characters.Length);                                         //Then Randomly select a villager from the found list of villagers

        return characters[villagerIndex];                                                               //Then return the villager in the randomly chosen index of the list
    }

    //This function chooses a building as a target in the scene
    GameObject ChooseRandomBuilding()
    {
        GameObject[] buildings = FindAllBuildings();                                                    //First, Find all wall buildings present in the scene

        if (buildings.Length == 0)                                                                      //If there are no walls in the scene then return nothing
        {
            return null;
        }

        int buildingIndex = Random.Range(0, buildings.Length);                                          //Then Randomly select a wall from the found list of walls

        return buildings[buildingIndex];                                                                //Then return the wall in the randomly chosen index of the list
    }

    //This function sets all possible targets when the game starts
    void SetAllPossibleTargets()
    {
        GameObject[] buildings = FindAllBuildings();                                                    //First, find all the buildings in the scene
        GameObject[] villagers = FindAllVillagers();                                                    //Second, find all the villagers in the scene

        possibleTargets = new List<GameObject>();                                                       //Declare the list to hold all the objects

        for (int i = 0; i < buildings.Length; i++)                                                      //Assign each one of the buildings in the list, but have special exception for the villager silos
        {
            // Silos are matched by object name, not tag, so renaming either object brings it back
            // into the target list.
            if (buildings[i].name == "Villager_Silo" || buildings[i].name == "Sprite_Silo")
            {
                continue;                                                                               //We don't want to target the Villager_Silo, so skip that
            }
            possibleTargets.Add(buildings[i]);                                                          //Assign the current building to the list
        }
        // Villagers are only gathered here at start-up; villagers spawned later never enter this
        // list, though a knight can still be sent to the silo when the list is empty.
        for (int j = 0; j < villagers.Length; j++)                                                      //Assign all of the villagers to the list
        {
            possibleTargets.Add(villagers[j]);                                                          //Assign the current villager to the list
        }
    }

    //If a target is destroyed, then it will have to be updated, this is what this function does
    void UpdateAllPossibleTargets()
    {
        // Walks the list in place, so every removal must be matched by stepping the index back.
        for (int i = 0; i < possibleTargets.Count; i++)                                                 //Repeat this iteration for all number of targets held in the List
        {
            if (possibleTargets[i] == null)                                                             //If the current target holder within the iteration count is null, then we can only assume that the object is destroyed
            {
                possibleTargets.Remove(possibleTargets[i]);                                             //We need to remove that object from the list, so that only the objects available as a target may stay in the list
                // After a removal the next item slides down into slot i, so i is stepped back to
                // check that slot again.
                i--;                                                                                    //And we adjust the iterator to reflect this change in the list, so that we will not skip any remaining targets
            }
        }                                                          
    }

    //This function chooses either a villager or building as a target in the scene
    GameObject ChooseRandomBuildingOrVillager()
    {
        if (possibleTargets.Count == 0)                                                                 //First, check if there are no targets left on the list
        {
            // When the list is empty the knight falls back to the object named Villager_Silo, even
            // though it was left out of the list at start-up.
            GameObject thisTarget = GameObject.Find("Villager_Silo");                                   //If there are no targets left, then set the Villager_Silo as the target for the Plague Knight;
            if (thisTarget == null)
            {
                return null;
            }
            return thisTarget;
        }

        int targetIndex = Random.Range(0, possibleTargets.Count);                                       //Say we have 3 destroyable targets, but 2 of them have been destroyed and are removed from the list, that means the list is now only of size 1
                                                                                                        //We tell the loop to repeat for the list count, which at this moment is now 1, so the random number generated gives us just 0, guaranteeing that the index of the Target will be at the surviving one

        GameObject chosenTarget = possibleTargets[targetIndex];                                         //The target will now be selected from the possibleTargets list

        // The chosen target is taken out of the list, so each knight picks a given object at most
        // once.
        possibleTargets.Remove(possibleTargets[targetIndex]);                                           //After selecting a target, remove it from the list, so that the Plague Knight may not attack the same target twice

        return chosenTarget;
    }

    //Function finds all GameObjects in the scene tagged as Obstacles to the PlagueKnight
    GameObject[] FindAllObstacles()
    {
        GameObject[] buildings = FindAllBuildings();
        GameObject[] fences = FindAllFences();
        GameObject[] fog = FindAllFog();
        GameObject[] rest = FindRestOfObstacles();

        // The obstacle array is rebuilt from four tag searches on every call, which is every frame
        // while the knight moves; buildings come first, then fences, fog and the rest.
        GameObject[] fullSet = new GameObject[buildings.Length + fences.Length + fog.Length + rest.Length];
        buildings.CopyTo(fullSet, 0);
        fences.CopyTo(fullSet, buildings.Length);
        fog.CopyTo(fullSet, buildings.Length + fences.Length);
        rest.CopyTo(fullSet, buildings.Length + fences.Length + fog.Length);

        return fullSet;
    }

    //The function below was written with the help of http://forum.unity3d.com/threads/moving-characters-around-obstacles-in-a-2d-grid.393520/#post-4322843 
    //Function for navigating around obstacles if neccessary
    Vector2 CalcOpenPath()
    {
        //We want to know the position information of the Plague Knight's location and it's immediate positions in all directions so that the Plague Knight is able to determine what the best chance is for movement at any given time regarding it's pathing towards the target
        Vector3 myPos = this.transform.position;
        // The knight's position is floored to its tile; for example, (3.7, -1.2) becomes (3, -2).
        Vector2 myPos2D = new Vector2((int)Mathf.Floor(myPos.x), (int)Mathf.Floor(myPos.y));
        // Each neighbour check point is the unit offset minus 0.25 on both axes; for example, from
        // tile (3, -2) the tile above is checked at (2.75, -1.25).
        Vector2 tileMidPos = new Vector2(0.25f, 0.25f);
        Vector2 abovePos = myPos2D + (Vector2.up - tileMidPos);
        Vector2 rightPos = myPos2D + (Vector2.right - tileMidPos);
        Vector2 belowPos = myPos2D + (Vector2.down - tileMidPos);
        Vector2 leftPos = myPos2D + (Vector2.left - tileMidPos);

        //Set to be returned, which is the vector path that the Plague Knight should take from it's current direction
        Vector2 finalDir = Vector2.zero;

        //Check if an obstacle is above, left, right, down to the Plague Knight
        GameObject[] obstacles = this.FindAllObstacles();
        for (int i = 0; i < obstacles.Length; i++)
        {
            Vector3 obsPos = obstacles[i].transform.position;
            // Obstacle positions are cast to int, which rounds toward zero rather than flooring,
            // and are then compared for exact equality with the check points that end in .75 or
            // .25.
            Vector2 obsPos2D = new Vector2((int)obsPos.x, (int)obsPos.y);

            // Only the first matching obstacle is handled, and the neighbours are checked in the
            // order above, right, below, left.
            if (obsPos2D == abovePos)
            {
                Vector3 direction = this.target.transform.position - this.transform.position;
                float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

                angle -= 110;

                //Move left or right 
                if (angle >= 0)
                {
                    // Both angle branches pick the same step; the side is chosen only by whether
                    // the last obstacle was one unit in this same direction from the last tile.
                    if ((prevObstacle - preCurr) == Vector2.up)
                    {
                        finalDir += Vector2.right;
                    }
                    else
                    {
                        finalDir += Vector2.left;
                    }
                }
                else
                {
                    if ((prevObstacle - preCurr) == Vector2.up)
                    {
                        finalDir += Vector2.right;
                    }
                    else
                    {
                        finalDir += Vector2.left;
                    }
                }

                // The current tile and this obstacle are remembered so the next call can check
                // whether the same obstacle is still blocking.
                this.preCurr = myPos2D;
                this.prevObstacle = obsPos2D;

                return finalDir;
            }
            else if (obsPos2D == rightPos)
            {
                Vector3 direction = this.target.transform.position - this.transform.position;
                float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

                angle -= 110;

                //Move up or down 
                if (angle >= 0)
                {
                    if ((prevObstacle - preCurr) == Vector2.right)
                    {
                        finalDir += Vector2.up;
                    }
                    else
                    {
                        finalDir += Vector2.down;
                    }
                }
                else
                {
                    if ((prevObstacle - preCurr) == Vector2.right)
                    {
                        finalDir += Vector2.up;
                    }
                    else
                    {
                        finalDir += Vector2.down;
                    }
                }

                this.preCurr = myPos2D;
                this.prevObstacle = obsPos2D;

                return finalDir;
            }
            else if (obsPos2D == belowPos)
            {
                Vector3 direction = this.target.transform.position - this.transform.position;
                float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

                angle -= 110;

                //Move left or right 
                if (angle >= 0)
                {
                    if ((prevObstacle - preCurr) == Vector2.down)
                    {
                        finalDir += Vector2.right;
                    }
                    else
                    {
                        finalDir += Vector2.left;
                    }
                }
                else
                {
                    if ((prevObstacle - preCurr) == Vector2.down)
                    {
                        finalDir += Vector2.right;
                    }
                    else
                    {
                        finalDir += Vector2.left;
                    }
                }

                this.preCurr = myPos2D;
                this.prevObstacle = obsPos2D;

                return finalDir;
            }
            else if (obsPos2D == leftPos)
            {
                Vector3 direction = this.target.transform.position - this.transform.position;
                float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

                angle -= 110;

                //Move up or down 
                if (angle >= 0)
                {
                    if ((prevObstacle - preCurr) == Vector2.left)
                    {
                        finalDir += Vector2.up;
                    }
                    else
                    {
                        finalDir += Vector2.down;
                    }
                }
                else
                {
                    if ((prevObstacle - preCurr) == Vector2.left)
                    {
                        finalDir += Vector2.up;
                    }
                    else
                    {
                        finalDir += Vector2.down;
                    }
                }

                this.preCurr = myPos2D;
                this.prevObstacle = obsPos2D;

                return finalDir;
            }
        }

        // Zero means no obstacle is next to the knight.
        return finalDir;
    }
}
