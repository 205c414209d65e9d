/*
 * Handles a villager's pickups: when its trigger touches wood, food or an injured villager, it
 * pauses movement for timeSpendCollecting seconds, starts the collect animation, plays the item's
 * sound and credits the village with the item's yield. Wood and food are credited at once and
 * destroyed after the delay. For an injured villager, the collider and position are stored so that
 * Update credits and destroys it on the next frame, then spawns a fresh villager at that spot once
 * the delay has passed. OnTriggerExit2D and the end of the collect animation both clear the
 * animation flag.
 */
using UnityEngine;

[RequireComponent(typeof(Transform))]
[RequireComponent(typeof(SpriteRenderer))]
[RequireComponent(typeof(Rigidbody2D))]
public class ResourceCollection : MonoBehaviour
{     
    /// <summary>
    /// Seconds for which movement is paused, the touched object lingers before being destroyed, and
    /// a rescued villager waits before respawning.
    /// </summary>
    public float timeSpendCollecting;
    /// <summary>
    /// Yield of the last collected item; for injured villagers it is read back in Update a frame
    /// after the trigger set it.
    /// </summary>
    private int resourceAmountYielded;
    private VillageStatus vStats;
    private WorldStatus wStats;
    private Movement moveScript;
    private bool isCollecting;
	private Animator m_Anim;
    AudioSource audio;
    /// <summary>
    /// Position at which a rescued villager will respawn; Vector3.zero means none is pending.
    /// </summary>
    private Vector3 villagerPosition;
    private Collider2D villagerCollision;
    private float timerForInjuredVillagerToDisappear;



    // Use this for initialization
    void Start()
    {
        wStats = GameObject.Find("World").GetComponent<WorldStatus>();
        vStats = GameObject.Find("Village").GetComponent<VillageStatus>();
        m_Anim = GetComponentInChildren<Animator>();
        audio = gameObject.GetComponent<AudioSource>();
        moveScript = GetComponent<Movement>();
        villagerPosition = Vector3.zero;
        villagerCollision = null;
        timerForInjuredVillagerToDisappear = 0f;
		
    }

    // Update is called once per frame
    void Update()
    {
		// normalizedTime above 1 means the current state has played past one full loop, so the
		// collect flag is turned off only after a collect animation has finished.
		if (m_Anim.GetCurrentAnimatorStateInfo (0).normalizedTime > 1) {
			if (m_Anim.GetCurrentAnimatorStateInfo (0).IsName ("Anim_VillagerCollect") || m_Anim.GetCurrentAnimatorStateInfo (0).IsName ("Anim_PaladinCollect")) {
				m_Anim.SetBool ("isCollecting", false);
			}
		}
		
        if (villagerCollision != null) //Destroy the guy
        {
            Destroy(villagerCollision.gameObject, timeSpendCollecting);
            vStats.AddToCollectedVillagers(resourceAmountYielded);
            villagerCollision = null;
            
        }

        if(villagerPosition != Vector3.zero) //Spawns him back after the colliding animation has ended
        {
            // Accumulates frame time until it exceeds the delay; with timeSpendCollecting 2, the
            // villager respawns on the first frame the timer passes 2 seconds.
            if (timerForInjuredVillagerToDisappear <= timeSpendCollecting)
            {
                timerForInjuredVillagerToDisappear += Time.deltaTime;
            }
            else
            {
                CreateNewVillager(villagerPosition);
                villagerPosition = Vector3.zero;
                timerForInjuredVillagerToDisappear = 0f;
            }

        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Wood")
        {
            
            moveScript.SetMoveWaitTimer(this.timeSpendCollecting);
            PlayerPrefs.SetInt("TutorialCollectWood", 1);
            m_Anim.SetBool("isCollecting", true);
            resourceAmountYielded = coll.gameObject.GetComponent<ResourceStatus>().GetAmountToYield();
            this.isCollecting = true;

            AudioClip sfx = coll.gameObject.GetComponent<ResourceStatus>().getSound();
            audio.PlayOneShot(sfx);

            Destroy(coll.gameObject, timeSpendCollecting);
            vStats.AddToCollectedWood(resourceAmountYielded);
        }
        if (coll.gameObject.tag == "Food")
        {
            moveScript.SetMoveWaitTimer(this.timeSpendCollecting);
            m_Anim.SetBool("isCollecting", true);
            PlayerPrefs.SetInt("TutorialCollectGrain", 1);
            resourceAmountYielded = coll.gameObject.GetComponent<ResourceStatus>().GetAmountToYield();
            this.isCollecting = true;
            

            AudioClip sfx = coll.gameObject.GetComponent<ResourceStatus>().getSound();
            audio.PlayOneShot(sfx);

            Destroy(coll.gameObject, timeSpendCollecting);
            vStats.AddToCollectedFood(resourceAmountYielded);
        }
        if (coll.gameObject.tag == "Injured Villager")
        {
            moveScript.SetMoveWaitTimer(this.timeSpendCollecting);
            m_Anim.SetBool("isCollecting", true);
            PlayerPrefs.SetInt("TutorialCollectVillager", 1);
            wStats.DecrementInjuredVillagerCount();
            resourceAmountYielded = coll.gameObject.GetComponent<ResourceStatus>().GetAmountToYield();
            this.isCollecting = true;

            AudioClip sfx = coll.gameObject.GetComponent<ResourceStatus>().getSound();
            audio.PlayOneShot(sfx);

            villagerPosition = coll.gameObject.transform.position;

            villagerCollision = coll;
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
		m_Anim.SetBool("isCollecting", false);
        moveScript.SetISMoving(true);

    }

    void CreateNewVillager(Vector3 villagerPosition)
    {
        var prefab = Resources.Load("Villager");
        GameObject villager = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;

        // With five or more villagers already counted, the new copy is destroyed instead of kept.
        if(vStats.GetCurrentCountOfVillagers() > 4)
        {
            GameObject.Destroy(villager);
        }

        villager.transform.position = villagerPosition;
    }
    

}
