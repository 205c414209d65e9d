using UnityEngine;

public class PinchToZoom : MonoBehaviour
{
    public float ZoomSpeed = 0.05f;
    public float MinZoomDistance = 2.5f;
    public float DayMaxZoomDistance = 8f;
    public float NightMaxZoomDistance = 5f;
    float MaxZoomDistance;
    WorldStatus wStats;
    float lerpTimer;

    // Use this for initialization
    void Start()
    {
        MaxZoomDistance = DayMaxZoomDistance;
        wStats = GameObject.Find("World").GetComponent<WorldStatus>();
    }

    // Update is called once per frame
    void Update()
    {
        // Daytime resets the lerp timer. At night the zoom limit eases from the day maximum to the
        // night maximum over one second, for example from 8 to 6.5 at 0.5 seconds.
        if (wStats.getIsDay())
        {
            lerpTimer = 0;
            MaxZoomDistance = DayMaxZoomDistance;
        }
        else
        {
            lerpTimer += Time.deltaTime;
            MaxZoomDistance = Mathf.Lerp(DayMaxZoomDistance, NightMaxZoomDistance, lerpTimer);
        }
        // If there are two touches on the device...
        if (Input.touchCount == 2)
        {
            // Store both touches.
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // User did a pinch zoom, for tutorial update playerprefs
            PlayerPrefs.SetInt("TutorialCameraPinched", 1);

            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            // Find the magnitude of the vector (the distance) between the touches in each frame.
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Find the difference in the distances between each frame.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

            // ... change the orthographic size based on the change in distance between the touches.
            Camera.main.orthographicSize += deltaMagnitudeDiff * ZoomSpeed;
        }
        // Clamp so that too much zooming is not done
        if (Camera.main.orthographicSize < MinZoomDistance)
        {
            Camera.main.orthographicSize = MinZoomDistance;
        }
        if (Camera.main.orthographicSize > MaxZoomDistance)
        {
            Camera.main.orthographicSize = MaxZoomDistance;
        }
    }
}
