/*
 * Turns the sun/moon dial a small step every frame and shows the days-survived count from
 * WorldStatus, refreshed at wake and on every daytime frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeOfDayUIHandler : MonoBehaviour {
    public Sprite sunSprite;
    public Sprite moonSprite;

    public Text countText;

    private WorldStatus wStats;

    private float rotationSecs;
    private float amountToRotateBy;

    private float timeTilTransition;

    private Image timeOfDayImage;

    public GameObject sunAndMoonSprite;

	// Use this for initialization
	void Awake () {
        wStats = GameObject.Find("World").GetComponent<WorldStatus>();
        UpdateUIDayCount();
    }

    void Start ()
    {
        timeOfDayImage = GetComponent<Image>();
        

    }

	// Update is called once per frame
	void Update () {

        timeTilTransition = GameObject.Find("Text_CountdownClock").GetComponent<TimeHandler>().currentTimeTillTransition;

        if (wStats.isDay)
        {
            rotationSecs = wStats.dayDurationSeconds;
            amountToRotateBy = RangemapRotation(rotationSecs);
            UpdateUIDayCount();
        }
        else
        {
            rotationSecs = wStats.nightDurationSeconds;
            amountToRotateBy = RangemapRotationNight(rotationSecs);
        }

        // Vector3.back turns the dial clockwise about the z axis by this frame's amount.
        sunAndMoonSprite.GetComponent<SpriteRenderer>().transform.Rotate(Vector3.back * amountToRotateBy);

    }

    void UpdateUIDayCount()
    {
        if (countText != null)
        {
            countText.text = string.Empty + wStats.GetDaysSurvived();
        }
    }


    float RangemapRotation(float duration)
    {
        // The turn rate grows with the duration: a 180-second day turns 1 degree per second, 180
        // degrees in all. In general a day of D seconds turns D squared over 180 degrees.
        return (duration / 180.0f) * Time.deltaTime;
    }

    float RangemapRotationNight(float duration)
    {
        // The squared ratio makes a night of N seconds turn the same D squared over 180 degrees as
        // the day; e.g. D = 180 and N = 90 give factor 4, so 2 degrees per second for 90 seconds.
        float speedUpFactor = (wStats.dayDurationSeconds / wStats.nightDurationSeconds) * (wStats.dayDurationSeconds / wStats.nightDurationSeconds);
        return (duration / 180.0f) * Time.deltaTime * speedUpFactor;
    }
}
