/*
 * Moves a selected character toward a point chosen by a short, nearly stationary tap, steering
 * around obstacles beside it. Update collects the press while the button is held and turns a
 * qualifying release into a world destination. Each frame it then rotates and steps the character
 * toward that destination, or toward a one-unit sidestep returned by CalcOpenPath. CalcOpenPath
 * stores the last cell and obstacle it reacted to in preCurr and prevObstacle, and uses them to
 * pick the next sidestep. Other scripts can redirect the character with ManualDestinationOverride
 * or delay it with SetMoveWaitTimer, and arrival restores the speed captured at Start.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    /*
     * Movement script that allows players to move by repeatedly tapping in a location.
     */

    private Vector3 destination;
    /// <summary>
    /// Seconds spent within 2 units of the destination; it resets to zero when farther away or
    /// through ResetStopTimer.
    /// </summary>
    private float stopTimer;
    private float moveSpeed;
    private float SettleDownTime = 1.3f;
    /// <summary>
    /// A press counts as a tap only if it is released before this many seconds: 0.2 s qualifies,
    /// 0.4 s does not.
    /// </summary>
    public float maximumTapLengthSeconds = 0.3f;
    private Animator m_Anim;                                    // Reference to the animator component.
    public bool isPlayerMoving;
    /// <summary>
    /// Seconds the button has been held; zero means no press is in progress, which is how Update
    /// knows when to record initialTapPoint.
    /// </summary>
    private float tapTimerSeconds;
    private Vector2 latestMousePosition;
    private Vector2 initialTapPoint;
    private CharacterStatus cStats;
    /// <summary>
    /// Counts down every frame, and steps run only once it is below zero, so SetMoveWaitTimer(1)
    /// holds the character for about one second.
    /// </summary>
    private float waitTimer;
    /// <summary>
    /// Cell and obstacle position from the last time CalcOpenPath found a blocked neighbour; their
    /// difference picks the next sidestep.
    /// </summary>
    private Vector2 preCurr;
    private Vector2 prevObstacle;
    /// <summary>
    /// Speed read once at Start and written back into CharacterStatus whenever the destination is
    /// reached.
    /// </summary>
    private float defaultMoveSpeed;
    public AudioClip select;
    private AudioSource audio;

    // Use this for initialization
    void Start ()
    {
        audio = gameObject.GetComponent<AudioSource>();
        cStats = GetComponent<CharacterStatus>();
        m_Anim = GetComponentInChildren<Animator>();
        // Starting with the destination at the current position keeps the character still until a
        // tap or an override.
        destination = transform.position;
        stopTimer = 0;
        if (m_Anim == null)
        {
            latestMousePosition.Set(0, 0);
        }

        initialTapPoint.Set(0, 0);
        prevObstacle = Vector2.zero;
        preCurr = transform.position;
        defaultMoveSpeed = cStats.GetSpeed();
    }

    // Update is called once per frame
    void Update()
    {
        waitTimer -= Time.deltaTime;
        // Reading the speed every frame makes changes in CharacterStatus take effect at once.
        moveSpeed = cStats.GetSpeed();

        if (!cStats.isDead)
        {
            //Calculate elapsed tap time
            if (gameObject.GetComponent<CharacterStatus>().GetSelectionStatus() && Input.GetMouseButton(0))
            {
                // Only the first frame of a press records where it began.
                if (tapTimerSeconds == 0)
                {
                    initialTapPoint = Input.mousePosition;
                }

                tapTimerSeconds += Time.deltaTime;
                latestMousePosition = Input.mousePosition;
            }
            //Handle touch up event
            else
            {
                // A release moves the character only if it was selected before this press, the
                // press lasted under maximumTapLengthSeconds, and the pointer drifted less than 2
                // screen units. For example, a 0.1 s press that drifted 5 pixels is ignored. The
                // just-selected check comes first, so it runs on every frame this branch is
                // reached.
                if (!gameObject.GetComponent<CharacterStatus>().GetAndUnsetWasJustSelected() && gameObject.GetComponent<CharacterStatus>().GetSelectionStatus() && tapTimerSeconds > 0 && tapTimerSeconds < maximumTapLengthSeconds && Vector2.Distance(latestMousePosition, initialTapPoint) < 2)
                {
                    moveSpeed = defaultMoveSpeed;
                    destination = Camera.main.ScreenToWorldPoint(latestMousePosition);
                    audio.PlayOneShot(select);
                    // Did the player move for the tutorial
                    PlayerPrefs.SetInt("TutorialPlayerMoved", 1);
                    // These lines below handle continuous gameplay as a motion detector
                    // is used to pass a new location to the player
                    destination = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    // ScreenToWorldPoint keeps the camera's depth; zeroing z puts the destination
                    // in the characters' plane, so the arrival check and MoveTowards work in 2D.
                    destination.z = 0;
                    isPlayerMoving = true;
                    GetComponent<CircleSelect>().DeselectAll();
                }

                // Clearing the timer on every frame without a press lets the next press start a
                // fresh measurement.
                tapTimerSeconds = 0;
            }
        }

        if (transform.position != destination)
        {
            // For example, a character 1.5 units away adds deltaTime to stopTimer, while one 3
            // units away resets it.
            if (Vector3.Distance(gameObject.transform.position, destination) < 2f)
            {
                stopTimer += Time.deltaTime;
            }
            else
            {
                stopTimer = 0;
            }

            // Steps are skipped while the wait timer is running or the moving flag is off, though
            // SetISMoving below turns the flag back on.
            if (isPlayerMoving && waitTimer < 0)
            {
                // Stopping collection animation when moved
                if (m_Anim != null)
                {
                    m_Anim.SetBool("isCollecting", false);
                    m_Anim.SetBool("isWalking", IsMoving());
                }
                // A zero result means no neighbour is blocked, so the character heads straight for
                // the destination; otherwise it aims one unit off its current position.
                Vector2 nextDest = CalcOpenPath();

                Vector3 direction, moveToLoc;
                if (nextDest.x == 0 && nextDest.y == 0)
                {
                    direction = destination - transform.position;
                    moveToLoc = destination;
                }
                else
                {
                    Vector3 next = new Vector3(nextDest.x, nextDest.y, 0);
                    next = next + transform.position;
                    direction = next - transform.position;
                    moveToLoc = next;
                }
                float step = moveSpeed * Time.deltaTime;

                // The heading in degrees minus 110 gives the Z rotation: moving right (0°) gives
                // -110°, and moving up (90°) gives -20°.
                float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                angle = angle - 110;

                transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, angle));

                // MoveTowards does not overshoot, so without detours the position lands exactly on
                // the destination.
                transform.position = Vector3.MoveTowards(transform.position, moveToLoc, step);
            }
            // Any remaining distance sets the moving flag, including after
            // ManualDestinationOverride.
            SetISMoving(true);
        }
        else
        {
            // On arrival the flag clears, and any temporary speed in CharacterStatus is replaced
            // by the Start-time default.
            SetISMoving(false);
            moveSpeed = defaultMoveSpeed;
            cStats.SetSpeed(moveSpeed);
        }

        if (m_Anim != null)
        {
            m_Anim.SetBool("isWalking", IsMoving());
        }
    }

    /// <summary>
    /// Lets other scripts set a destination directly; z is set to 0 for the same reason as for tap
    /// destinations.
    /// </summary>
    public void ManualDestinationOverride(Vector3 destinationPoint)
    {
        destination = new Vector3(destinationPoint.x, destinationPoint.y, 0);
        isPlayerMoving = true;
    }

    public void SetISMoving(bool val)
    {
        isPlayerMoving = val;        
    }

    public bool IsMoving()
    {
        return isPlayerMoving;
    }

    public void ResetStopTimer()
    {
        stopTimer = 0;
    }

    public void SetMoveWaitTimer(float waitTime)
    {
        waitTimer = waitTime;
    }



    private GameObject[] FindAllVillagers()
    {
        GameObject[] villagers = GameObject.FindGameObjectsWithTag("PlayerCharacter");

        return villagers;
    }

    private GameObject[] FindAllBuildings()
    {
        GameObject[] buildings = GameObject.FindGameObjectsWithTag("Building");

        return buildings;
    }

    private GameObject[] FindAllFences()
    {
        GameObject[] fences = GameObject.FindGameObjectsWithTag("Fence");

        return fences;
    }

    private GameObject[] FindAllFog()
    {
        GameObject[] fog = GameObject.FindGameObjectsWithTag("Fog");

        return fog;
    }

    private GameObject[] FindRestOfObstacles()
    {
        GameObject[] others = GameObject.FindGameObjectsWithTag("Obstacle");

        return others;
    }

    /// <summary>
    /// Returns null when no object is tagged PlayerCharacter.
    /// </summary>
    private GameObject ChooseRandomVillager()
    {
        GameObject[] villagers = this.FindAllVillagers();


        if (villagers.Length == 0)
        {
            return null;
        }

        int index = UnityEngine.Random.Range(0, villagers.Length - 1);

        return villagers[index];
    }

    private GameObject ChooseRandomBuilding()
    {
        GameObject[] buildings = this.FindAllBuildings();
        
        if (buildings.Length == 0)
        {
            return null;
        }

        int index = UnityEngine.Random.Range(0, buildings.Length - 1);

        return buildings[index];
    }

    /// <summary>
    /// Buildings come first in the combined array, then villagers; the result is null when both are
    /// empty.
    /// </summary>
    private GameObject ChooseRandomBuildingOrVillager()
    {
        GameObject[] buildings = this.FindAllBuildings();
        GameObject[] villagers = this.FindAllVillagers();
        GameObject[] combined = new GameObject[buildings.Length + villagers.Length];
        buildings.CopyTo(combined, 0);
        villagers.CopyTo(combined, buildings.Length);


        if (combined.Length == 0)
        {
            return null;
        }

        int index = UnityEngine.Random.Range(0, combined.Length - 1);

        return combined[index];
    }

    /// <summary>
    /// Joins the results in a fixed order: buildings, fences, fog, then objects tagged Obstacle.
    /// </summary>
    private GameObject[] FindAllObstacles()
    {
        GameObject[] buildings = this.FindAllBuildings();
        GameObject[] fences = this.FindAllFences();
        GameObject[] fogs = this.FindAllFog();
        GameObject[] others = this.FindRestOfObstacles();
        
        GameObject[] combined = new GameObject[buildings.Length + fences.Length + fogs.Length + others.Length];
        buildings.CopyTo(combined, 0);
        fences.CopyTo(combined, buildings.Length);
        fogs.CopyTo(combined, buildings.Length + fences.Length);
        others.CopyTo(combined, buildings.Length + fences.Length + fogs.Length);
        
        return combined;

    }

    /// <summary>
    /// Returns a one-unit sidestep when an obstacle sits at one of four probe points around the
    /// character, or Vector2.zero when none does. The first matching obstacle ends the search.
    /// </summary>
    private Vector2 CalcOpenPath()
    {
        Vector3 currentWorldLoc = transform.position;
        // Flooring snaps the position to the cell that holds it: (3.6, -1.2) becomes (3, -2).
        Vector2 currentLoc = new Vector2((int) Mathf.Floor(currentWorldLoc.x), (int) Mathf.Floor(currentWorldLoc.y));

        Vector2 constraint = new Vector2(0.25f, 0.25f);
        // Each probe is the cell plus a unit direction minus 0.25 on both axes; from (3, -2), the
        // up probe is (2.75, -1.25) and the right probe is (3.75, -2.25).
        Vector2 upLoc = currentLoc + (Vector2.up - constraint);
        Vector2 rightLoc = currentLoc + (Vector2.right - constraint);
        Vector2 downLoc = currentLoc + (Vector2.down - constraint);
        Vector2 leftLoc = currentLoc + (Vector2.left - constraint);
        Vector2 next = Vector2.zero;

        GameObject[] obstacles = FindAllObstacles();

        for (var i = 0; i < obstacles.Length; i++)
        {
            Vector3 obsWorldLoc = obstacles[i].transform.position;
            // The cast truncates toward zero, unlike the floor used for the character, so an
            // obstacle at x = -1.7 gives -1, not -2.
            Vector2 obsLoc = new Vector2((int)obsWorldLoc.x, (int)obsWorldLoc.y);

            if (obsLoc == upLoc)
            {
                Vector3 direction = destination - transform.position;
                float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                angle = angle - 110;
                if (angle >= 0)
                {
                    // Both angle branches choose the same way: step right if the last obstacle was
                    // directly above the last cell, otherwise step left.
                    if (prevObstacle - preCurr == Vector2.up)
                    {
                        next += Vector2.right;
                    }
                    else
                    {
                        next += Vector2.left;
                    }
                }
                else
                {
                    if (prevObstacle - preCurr == Vector2.up)
                    {
                        next += Vector2.right;
                    }
                    else
                    {
                        next += Vector2.left;
                    }
                }
                // Storing this cell and obstacle lets the next call tell whether it has met an
                // obstacle in the same direction again.
                preCurr = currentLoc;
                prevObstacle = obsLoc;
                return next;
            }
            else if (obsLoc == rightLoc)
            {
                Vector3 direction = destination - transform.position;
                float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                angle = angle - 110;
                if (angle >= 0)
                {
                    // For a blocked right neighbour, step up if the previous obstacle was directly
                    // right of its cell, otherwise step down.
                    if (prevObstacle - preCurr == Vector2.right)
                    {
                        next += Vector2.up;
                    }
                    else
                    {
                        next += Vector2.down;
                    }
                }
                else
                {
                    if (prevObstacle - preCurr == Vector2.right)
                    {
                        next += Vector2.up;
                    }
                    else
                    {
                        next += Vector2.down;
                    }
                }
                preCurr = currentLoc;
                prevObstacle = obsLoc;
                return next;
            }
            else if (obsLoc == downLoc)
            {
                Vector3 direction = destination - transform.position;
                float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                angle = angle - 110;
                if (angle >= 0)
                {
                    // For a blocked lower neighbour, step right if the previous obstacle was
                    // directly below its cell, otherwise step left.
                    if (prevObstacle - preCurr == Vector2.down)
                    {
                        next += Vector2.right;
                    }
                    else
                    {
                        next += Vector2.left;
                    }
                }
                else
                {
                    if (prevObstacle - preCurr == Vector2.down)
                    {
                        next += Vector2.right;
                    }
                    else
                    {
                        next += Vector2.left;
                    }
                }
                preCurr = currentLoc;
                prevObstacle = obsLoc;
                return next;
            }
            else if (obsLoc == leftLoc)
            {
                Vector3 direction = destination - transform.position;
                float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                angle = angle - 110;
                if (angle >= 0)
                {
                    // For a blocked left neighbour, step up if the previous obstacle was directly
                    // left of its cell, otherwise step down.
                    if (prevObstacle - preCurr == Vector2.left)
                    {
                        next += Vector2.up;
                    }
                    else
                    {
                        next += Vector2.down;
                    }
                }
                else
                {
                    if (prevObstacle - preCurr == Vector2.left)
                    {
                        next += Vector2.up;
                    }
                    else
                    {
                        next += Vector2.down;
                    }
                }
                preCurr = currentLoc;
                prevObstacle = obsLoc;
                return next;
            }
        }
        
        // Zero tells Update that no neighbour is blocked and the character should head straight
        // for the destination.
        return next;
    }

    /// <summary>
    /// Returns the speed captured at Start, which later SetSpeed calls do not change.
    /// </summary>
    public float GetDefaultMoveSpeed()
    {
        return defaultMoveSpeed;
    }

}
