/*
 * Walks a new player through the game in two coroutines, one for the day and one started when
 * night first falls. Each step puts text and a picture in a text box loaded from Resources. It
 * then waits for gameplay to change a PlayerPrefs flag it zeroed, for its own button to be
 * pressed, or for a short timer. While waiting it keeps resetting the TimeHandler countdown so the
 * phase cannot end mid-lesson, and at night it also keeps the silo at full health. The day
 * coroutine ends by nearly emptying the day timer, which brings on night and with it the night
 * coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Tutorial : MonoBehaviour {

    bool tutorialEnabled;

    public GameObject UIParent;
    public GameObject worldHolder;

    bool finishedTutorial = false;
    WorldStatus wStats;

    public GameObject timeHandlerHolder;
    TimeHandler timeScript;

    public GameObject villageStatusHolder;
    bool nightTutorialInitiated = false;

    // make tutorial run no matter what
    public bool RUN_TUTORIAL_NO_MATTER_WHAT = false;

    //make tutorial never run
    public bool DONT_RUN_EVER = false;

    // Use this for initialization
    void Awake () {

        // Any non-zero DoTutorial value turns the tutorial on.
        tutorialEnabled = (PlayerPrefs.GetInt("DoTutorial") == 0) ? false : true;

        // DONT_RUN_EVER overrides both other switches. When the tutorial is off, timeScript and
        // wStats stay unassigned, and Update reads wStats only under the same test.
        if (!DONT_RUN_EVER && (tutorialEnabled || RUN_TUTORIAL_NO_MATTER_WHAT) )
        {
            timeScript = timeHandlerHolder.GetComponent<TimeHandler>();
            wStats = worldHolder.GetComponent<WorldStatus>();

            // Only the day coroutine starts here; the night one is left to Update so it begins at
            // the actual nightfall.
            StartCoroutine(RunDayTutorial());
        }

        
    }
	
	// Update is called once per frame
	void Update () {
        if (!DONT_RUN_EVER)    
        {
            if (tutorialEnabled || RUN_TUTORIAL_NO_MATTER_WHAT)
            {
                // The night tutorial starts on the first frame WorldStatus reports night, and
                // nightTutorialInitiated stops it from starting again on later night frames.
                if (!nightTutorialInitiated && !finishedTutorial && !wStats.getIsDay())
                {
                    StopCoroutine(RunDayTutorial());
                    nightTutorialInitiated = true;
                    StartCoroutine(RunNightTutorial());
                }
            }
        }
        else
        {
            StopCoroutine(RunNightTutorial());
        }
    }

    public IEnumerator RunNightTutorial()
    {
        Vector3 textBoxPos = new Vector3(227, -144, 0);
        GameObject textBox = Instantiate(Resources.Load("TutorialTextBox"), textBoxPos, Quaternion.identity) as GameObject;
        // Parenting with worldPositionStays false makes textBoxPos act as the box's local position
        // inside the UI parent.
        textBox.transform.SetParent(UIParent.transform, false);

        // The prefab must have children named Button, TutorialImage and BoxText, since they are
        // looked up by name.
        TutorialButton buttonScript = textBox.transform.Find("Button").GetComponent<TutorialButton>();
        SpriteRenderer picture = textBox.transform.Find("TutorialImage").GetComponent<SpriteRenderer>();
        Text txt = textBox.transform.Find("BoxText").gameObject.GetComponent<Text>();

        float waitTimer = 5.0f;

        // The button stays hidden while a step waits on a gameplay action, so only that action can
        // advance it.
        buttonScript.gameObject.SetActive(false);
        txt.text = "Select a unit and tap a enemy to have them attack! They attack when they touch the enemy.";
        picture.sprite = Resources.Load<Sprite>("Sprite_PlagueKnightPlaceHolder");

        PlayerPrefs.SetInt("TutorialKill", 0);
        // The flag is checked every 0.1 seconds. Each check refills the silo and restarts the
        // night timer, so the silo can't fall and the night can't run out meanwhile.
        while (PlayerPrefs.GetInt("TutorialKill") == 0)
        {
            GameObject Silo = GameObject.Find("Villager_Silo");
            Silo.GetComponent<BuildingStatus>().health = Silo.GetComponent<BuildingStatus>().maxHealth;
            timeScript.ResetNightTimer();
            yield return new WaitForSeconds(0.1f);
        }

        // Each step clears the button latch first so a press from an earlier step can't skip this
        // one.
        buttonScript.UnClickThatButton();
        txt.text = "Both the paladin and villagers can attack Plague Knights.";
        picture.sprite = Resources.Load<Sprite>("Sprite_VillagerPlaceHolder");
        buttonScript.gameObject.SetActive(false);
        waitTimer = 4;
        // Timed steps yield every frame and subtract Time.deltaTime, so 4 means about four seconds
        // of play.
        while (waitTimer > 0)
        {
            GameObject Silo = GameObject.Find("Villager_Silo");
            Silo.GetComponent<BuildingStatus>().health = Silo.GetComponent<BuildingStatus>().maxHealth;
            timeScript.ResetNightTimer();
            waitTimer -= Time.deltaTime;
            yield return null;
        }

        buttonScript.gameObject.SetActive(true);
        buttonScript.UnClickThatButton();
        txt.text = "Villagers are inspired and stronger when they are near the Paladin.";
        picture.sprite = Resources.Load<Sprite>("Sprite_InspireBadge");

        PlayerPrefs.SetInt("TutorialInspire", 0);
        buttonScript.gameObject.SetActive(true);

        // This step waits for a button press instead of a flag, still holding the silo and the
        // night clock.
        while (!buttonScript.GetIsPressed())
        {
            GameObject Silo = GameObject.Find("Villager_Silo");
            Silo.GetComponent<BuildingStatus>().health = Silo.GetComponent<BuildingStatus>().maxHealth;
            timeScript.ResetNightTimer();

            yield return null;
        }

        buttonScript.UnClickThatButton();
        buttonScript.gameObject.SetActive(false);

        // One food and half the first PlayerCharacter's health give the heal step damage to treat
        // and something in stock; e.g. 100 health drops to 50.
        villageStatusHolder.GetComponent<VillageStatus>().AddToCollectedFood(1);

        GameObject playerUnit = GameObject.FindGameObjectWithTag("PlayerCharacter");
        playerUnit.GetComponent<CharacterStatus>().health /= 2;

        txt.text = "Take your people to the silo to heal them.";
        picture.sprite = Resources.Load<Sprite>("Sprite_Silo_02");

        PlayerPrefs.SetInt("TutorialHeal", 0);
        while (PlayerPrefs.GetInt("TutorialHeal") == 0)
        {
            GameObject Silo = GameObject.Find("Villager_Silo");
            Silo.GetComponent<BuildingStatus>().health = Silo.GetComponent<BuildingStatus>().maxHealth;
            timeScript.ResetNightTimer();
            yield return new WaitForSeconds(0.1f);
        }
        buttonScript.UnClickThatButton();


        // The last night step hides the picture and holds only the night timer for three seconds
        // before removing the box. After that the night runs normally.
        picture.enabled = false;
        txt.text = "SURVIVE THE NIGHT!";
        buttonScript.gameObject.SetActive(false);

        waitTimer = 3;
        while (waitTimer > 0)
        {           
            timeScript.ResetNightTimer();
            waitTimer -= Time.deltaTime;
            yield return null;
        }
        buttonScript.UnClickThatButton();

        Destroy(textBox);
        yield break;
    }

    public IEnumerator RunDayTutorial()
    {
        Vector3 textBoxPos = new Vector3(227, -144, 0);
        GameObject textBox = Instantiate(Resources.Load("TutorialTextBox"), textBoxPos, Quaternion.identity) as GameObject;
        textBox.transform.SetParent(UIParent.transform, false);

        TutorialButton buttonScript = textBox.transform.Find("Button").GetComponent<TutorialButton>();
        SpriteRenderer picture = textBox.transform.Find("TutorialImage").GetComponent<SpriteRenderer>();
        Text txt = textBox.transform.Find("BoxText").gameObject.GetComponent<Text>();

        txt.text = "Tap on your Paladin to select him.";

        // Each waiting step zeroes its flag before polling, so a value stored by an earlier run or
        // step can't satisfy it at once.
        PlayerPrefs.SetInt("TutorialPlayerSelected", 0);
        buttonScript.gameObject.SetActive(false);
        // The loop ends on any value other than 0, not only 1.
        while (PlayerPrefs.GetInt("TutorialPlayerSelected") == 0)
        {
            yield return new WaitForSeconds(0.1f);
            timeScript.ResetDayTimer();
        }
        buttonScript.UnClickThatButton();

        txt.text = "Then tap someplace to move him.";
        PlayerPrefs.SetInt("TutorialPlayerMoved", 0);
        while (PlayerPrefs.GetInt("TutorialPlayerMoved") == 0)
        {
            timeScript.ResetDayTimer();
            yield return new WaitForSeconds(0.1f);
        }

        buttonScript.UnClickThatButton();
        buttonScript.gameObject.SetActive(false);
        
        txt.text = "You can move villagers in the same way. You lose if all villagers die.";
        picture.sprite = Resources.Load<Sprite>("Sprite_VillagerPlaceHolder");
        // TutorialPlayerSelected is zeroed again, so a new selection of any unit completes this
        // step.
        PlayerPrefs.SetInt("TutorialPlayerSelected", 0);
        while (PlayerPrefs.GetInt("TutorialPlayerSelected") == 0)
        {
            timeScript.ResetDayTimer();
            yield return new WaitForSeconds(0.1f);
        }
        buttonScript.UnClickThatButton();

        txt.text = "Swipe to move camera";
        picture.sprite = Resources.Load<Sprite>("Sprite_UISwipe");
        PlayerPrefs.SetInt("TutorialCameraMoved", 0);
        float waitTimer = 2.0f;
        // Camera steps count the 2 seconds down only on frames where the flag reads 1, so the step
        // ends about two seconds after the first gesture is registered, provided the flag stays
        // set.
        while (waitTimer > 0)
        {
            timeScript.ResetDayTimer();
            if(PlayerPrefs.GetInt("TutorialCameraMoved") == 1)
            {
                waitTimer -= Time.deltaTime;                
            }
            yield return null;
        }
        buttonScript.UnClickThatButton();

        txt.text = "Pinch to zoom";
        picture.sprite = Resources.Load<Sprite>("Sprite_UIPinch");
        PlayerPrefs.SetInt("TutorialCameraPinched", 0);
        waitTimer = 2.0f;
        while (waitTimer > 0)
        {
            timeScript.ResetDayTimer();
            if (PlayerPrefs.GetInt("TutorialCameraPinched") == 1)
            {
                waitTimer -= Time.deltaTime;                
            }
            yield return null;
        }
        buttonScript.UnClickThatButton();
        
        txt.text = "Collect grain to increase your food supply. You use grain to heal town's folk.";
        picture.sprite = Resources.Load<Sprite>("Sprite_Grain_03");

        PlayerPrefs.SetInt("TutorialCollectGrain", 0);
        while (PlayerPrefs.GetInt("TutorialCollectGrain") == 0)
        {
            timeScript.ResetDayTimer();
            yield return new WaitForSeconds(0.1f);
        }
        buttonScript.UnClickThatButton();

        txt.text = "Collect trees to increase your wood supply. You use wood to repair houses.";
        picture.sprite = Resources.Load<Sprite>("Sprite_Tree");

        PlayerPrefs.SetInt("TutorialCollectWood", 0);
        while (PlayerPrefs.GetInt("TutorialCollectWood") == 0)
        {
            timeScript.ResetDayTimer();
            yield return new WaitForSeconds(0.1f);
        }
        buttonScript.UnClickThatButton();

        txt.text = "Your Paladin can collect resources, just like villagers. You lose if your Paladin dies.";
        picture.sprite = Resources.Load<Sprite>("Sprite_PaladinPlaceHolder");

        // A plain timed message: four seconds with the day clock held.
        waitTimer = 4;
        while (waitTimer > 0)
        {
            timeScript.ResetDayTimer();
            waitTimer -= Time.deltaTime;
            yield return null;
        }
        buttonScript.UnClickThatButton();
        // The injured-villager step runs only if objects tagged Injured Villager exist at this
        // moment; otherwise it is skipped.
        GameObject[] villagerList = GameObject.FindGameObjectsWithTag("Injured Villager");
        
        if (villagerList.Length > 0)
        {
            txt.text = "Find and help injured villagers to add them to your ranks.";
            picture.sprite = Resources.Load<Sprite>("Sprite_VillagerInjured");

            PlayerPrefs.SetInt("TutorialCollectVillager", 0);
            while (PlayerPrefs.GetInt("TutorialCollectVillager") == 0)
            {
                timeScript.ResetDayTimer();
                yield return new WaitForSeconds(0.1f);
            }
            buttonScript.UnClickThatButton();
        }
        

        txt.text = "Move someone near a house and tap the Repair Icon on houses have them repair damage.";
        picture.sprite = Resources.Load<Sprite>("Sprite_TutorialRepairIcon");

        // Set to 1 by StructureRepairHandler.RepairBuilding, and only when the repair is paid for.
        PlayerPrefs.SetInt("TutorialRepair", 0);
        while (PlayerPrefs.GetInt("TutorialRepair") == 0)
        {
            timeScript.ResetDayTimer();
            yield return new WaitForSeconds(0.1f);
        }
        buttonScript.UnClickThatButton();

        txt.text = "You can increase the strength of the house by tapping the icon again. But it uses 2 wood.";
        picture.sprite = Resources.Load<Sprite>("Sprite_TutorialUpgrade");

        // Set by StructureUpgradeHandler.UpgradeBuilding, whose button shows only while a house is
        // at full health, so the house just repaired in the previous step qualifies.
        PlayerPrefs.SetInt("TutorialUpgradeBuilding", 0);
        while (PlayerPrefs.GetInt("TutorialUpgradeBuilding") == 0)
        {
            timeScript.ResetDayTimer();
            yield return new WaitForSeconds(0.1f);
        }
        buttonScript.UnClickThatButton();

        txt.text = "If a plague knight destroys a house, rebuild it by tapping this icon.";
        picture.sprite = Resources.Load<Sprite>("Sprite_TutorialRebuildHouse");

        // From here on, most steps are acknowledged by pressing the text box button.
        buttonScript.gameObject.SetActive(true);
        while (!buttonScript.GetIsPressed())
        {
            timeScript.ResetDayTimer();
            yield return new WaitForSeconds(0.1f);
        }
        buttonScript.UnClickThatButton();

        txt.text = "You can only rebuild and upgrade houses during the day. You lose if all houses are destroyed";
        picture.sprite = Resources.Load<Sprite>("Sprite_TutorialRebuildHouse");

        buttonScript.gameObject.SetActive(true);
        while (!buttonScript.GetIsPressed())
        {
            timeScript.ResetDayTimer();
            yield return new WaitForSeconds(0.1f);
        }
        buttonScript.UnClickThatButton();

        txt.text = "Plague Knights raid the village every Night. You must defend your people and houses.";
        picture.sprite = Resources.Load<Sprite>("Sprite_PlagueKnightPlaceHolder");
        buttonScript.gameObject.SetActive(true);
        // This wait yields every frame rather than every 0.1 seconds, so the press is seen on the
        // next frame.
        while (!buttonScript.GetIsPressed())
        {
            timeScript.ResetDayTimer();
            yield return null;
        }
        buttonScript.UnClickThatButton();

        buttonScript.gameObject.SetActive(true);
        txt.text = "See how many days you can protect your village.";
        picture.sprite = Resources.Load<Sprite>("Sprite_VillagerSkeleton");

        while (!buttonScript.GetIsPressed())
        {
            timeScript.ResetDayTimer();
            yield return new WaitForSeconds(0.1f);
        }
        buttonScript.UnClickThatButton();

        buttonScript.gameObject.SetActive(true);
        txt.text = "DEATH IS INEVITABLE!";
        picture.sprite = Resources.Load<Sprite>("Sprite_VillagerSkeleton");
        while (!buttonScript.GetIsPressed())
        {
            timeScript.ResetDayTimer();
            yield return new WaitForSeconds(0.1f);
        }
        buttonScript.UnClickThatButton();

        txt.text = "Night is approaching, anyone left outside the village when night arrives will perish by plague fog.";
        picture.sprite = Resources.Load<Sprite>("Sprite_SunMoonCycle");

        buttonScript.gameObject.SetActive(true);
        while (!buttonScript.GetIsPressed())
        {
            timeScript.ResetDayTimer();
            yield return new WaitForSeconds(0.1f);
        }
        buttonScript.UnClickThatButton();


        txt.text = "All villagers will return to the village if you send someone to the bell and tap the bell icon.";
        picture.sprite = Resources.Load<Sprite>("Anim_BellIdle");
        buttonScript.gameObject.SetActive(false);

        PlayerPrefs.SetInt("TutorialRingBell", 0);
        while (PlayerPrefs.GetInt("TutorialRingBell") == 0)
        {
            timeScript.ResetDayTimer();
            yield return new WaitForSeconds(0.1f);
        }
        buttonScript.UnClickThatButton();

        // With 0.1 seconds left, TimeHandler reaches zero within a few frames and switches to
        // night, which makes Update start the night tutorial.
        timeScript.SetTimeTillTransition(0.1f);

        Destroy(textBox);
        yield break;
    }
}
