using UnityEngine;

/// <summary>
/// Moves this target to where the player taps; a press counts as a tap only if it is short and
/// barely moves.
/// </summary>
public class ChangeDestination : MonoBehaviour {

	public float changeIntervalSeconds = 0;

	private float tapTimerSeconds;
	private Vector2 latestMousePosition;
	private Vector2 initialTapPoint;

	public float maximumTapLengthSeconds = 0.3f;

	// Use this for initialization
	void Start () {
		latestMousePosition.Set(0,0);
		initialTapPoint.Set(0, 0);
	}
	
	// Update is called once per frame
	void Update () {
		// When a mouse button is pressed
		if (Input.GetMouseButton(0))
		{
			// A timer of zero marks the first frame of a press, which is where the start point is
			// recorded.
			if (tapTimerSeconds == 0)
			{
				initialTapPoint = Input.mousePosition;
			}
			tapTimerSeconds += Time.deltaTime;
			latestMousePosition = Input.mousePosition;
		}
		else 
		{
			// If user has been tapping for less than .3 second and the distance difference from start to finish is less than 2 pixels
			if (tapTimerSeconds > 0 && tapTimerSeconds < maximumTapLengthSeconds && Vector2.Distance(latestMousePosition, initialTapPoint) < 2)
			{
				// Get mouse position
				float mousePosX = latestMousePosition.x;
				float mousePosY = latestMousePosition.y;
				Vector3 mousePosition = Camera.main.ScreenToWorldPoint(new Vector3(mousePosX, mousePosY));
				// z is cleared so the target stays on the 2D game plane.
				mousePosition.z = 0;
				
				// Shift object's destination in that direction
				transform.position = mousePosition;

				// Stop everything
				Movement[] moves = (Movement[])GameObject.FindObjectsOfType(typeof(Movement));
				foreach (Movement move in moves) {
					move.ResetStopTimer();
				}
			}
			// Reset on every frame with no press, so the next press starts a fresh tap.
			tapTimerSeconds = 0;
		}
	}
}
