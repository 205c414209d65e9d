/*
 * Keeps the main camera's view inside a rectangle by moving the camera back by however far a view
 * edge passes a bound, using this object's position as the view centre. While WorldStatus reports
 * day the rectangle is the day bounds. At night it eases toward the smaller night bounds over
 * about 5.5 seconds. Setting DisableNightCameraLock skips these updates, so the day bounds set in
 * Start stay.
 */
using UnityEngine;

public class BoundToWorld : MonoBehaviour {
    public bool DisableNightCameraLock;

    private WorldStatus wStats;

    float DayMinCameraXPos = -34;
    float DayMinCameraYPos = -22;
    float DayMaxCameraXPos = 20;
    float DayMaxCameraYPos = 24;
    /// <summary>
    /// These hold the bounds in use and are replaced from the day or night sets by
    /// SetBoundsByTimeOfDay, starting in Start.
    /// </summary>
    float MinCameraXPos = -20;
    float MinCameraYPos = -20;
    float MaxCameraXPos = 20;
    float MaxCameraYPos = 10;
    float NightMinCameraXPos = -20;
    float NightMinCameraYPos = -7;
    float NightMaxCameraXPos = 7;
    float NightMaxCameraYPos = 10;
    float lerpTimer;
    bool isLerping;

    // Use this for initialization
    void Start () {
        SetBoundsByTimeOfDay(true);
        wStats = GameObject.Find("World").GetComponent<WorldStatus>();
    }

    // Update is called once per frame
    void Update () {
        // Half the view height equals orthographicSize and half the width is that times aspect;
        // size 5 at aspect 1.6 gives half-extents 5 and 8.
        float camVerticalExtention = (2 * Camera.main.orthographicSize);
        float camHorizontalExtention = camVerticalExtention * Camera.main.aspect;

        camVerticalExtention *= 0.5f;
        camHorizontalExtention *= 0.5f;

        if (!DisableNightCameraLock)
        {
            SetBoundsByTimeOfDay(wStats.getIsDay());
        }

        // A view edge at x 23 against a maximum of 20 moves the camera left by 3.
        if ((gameObject.transform.position.x + camHorizontalExtention) > MaxCameraXPos)
        {
            float delta = gameObject.transform.position.x + camHorizontalExtention - MaxCameraXPos;
            Camera.main.gameObject.transform.Translate(-delta , 0, 0);
        }

        if ((gameObject.transform.position.y + camVerticalExtention) > MaxCameraYPos)
        {
            float delta = gameObject.transform.position.y + camVerticalExtention - MaxCameraYPos;
            Camera.main.gameObject.transform.Translate(0, -delta, 0);
        }

        if ((gameObject.transform.position.x - camHorizontalExtention) < MinCameraXPos)
        {
            float delta = MinCameraXPos - (gameObject.transform.position.x - camHorizontalExtention);
            Camera.main.gameObject.transform.Translate(delta, 0, 0);
        }

        if ((gameObject.transform.position.y - camVerticalExtention) < MinCameraYPos)
        {
            float delta = MinCameraYPos - (gameObject.transform.position.y - camVerticalExtention);
            Camera.main.gameObject.transform.Translate(0, delta, 0);
        }
    }

    public void SetBoundsByTimeOfDay(bool isDay)
    {
        if (isDay)
        {
            lerpTimer = 0;
            this.MinCameraXPos = DayMinCameraXPos;
            this.MinCameraYPos = DayMinCameraYPos;
            this.MaxCameraXPos = DayMaxCameraXPos;
            this.MaxCameraYPos = DayMaxCameraYPos;
        }
        else
        {
            // lerpTimer grows by deltaTime/5.5 on each night call and resets only on a day call;
            // Mathf.Lerp clamps t to 1, so the night bounds hold after about 5.5 seconds.
            lerpTimer += Time.deltaTime / 5.5f;
            MinCameraXPos = Mathf.Lerp(DayMinCameraXPos, NightMinCameraXPos, lerpTimer);
            MinCameraYPos = Mathf.Lerp(DayMinCameraYPos, NightMinCameraYPos, lerpTimer);
            MaxCameraXPos = Mathf.Lerp(DayMaxCameraXPos, NightMaxCameraXPos, lerpTimer);
            MaxCameraYPos = Mathf.Lerp(DayMaxCameraYPos, NightMaxCameraYPos, lerpTimer);
        }
    }
}
