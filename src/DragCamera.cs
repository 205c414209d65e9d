using UnityEngine;

/// <summary>
/// Pans the camera with one finger and keeps it gliding after release with friction.
/// </summary>
public class DragCamera : MonoBehaviour {

	private Vector2 cameraVelocity;//current velocity in terms of unit/sec that the player is dragging the camera

	private Vector3 lastTouch;//place were player's finger touched in the previous frame

	public bool dragEnabled = true;//Specific to tutorial controller

	// Use this for initialization
	void Start () 
	{
		cameraVelocity.Set (0f, 0f);
		lastTouch.Set(0f, 0f, 0); 
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.touchCount == 1) 
		{
			if (dragEnabled)
			{
				if (Input.GetTouch (0).phase == TouchPhase.Moved) 
				{
					PlayerPrefs.SetInt("TutorialCameraMoved", 1);
					Vector3 touchLoc = Input.GetTouch(0).position;
					Vector3 wTouch = Camera.main.ScreenToWorldPoint(touchLoc);
					Vector3 lastWorldTouch = Camera.main.ScreenToWorldPoint(lastTouch);
					Vector3 changeInMovement = (wTouch - lastWorldTouch);//find the change in position of finger frame to frame
					
					//check to make sure there was a significant change
					if (changeInMovement.magnitude > .3f) {
						//set camera's velocity based on the current change in finger position per frame
						cameraVelocity =  changeInMovement / 2;
					}
					else {
						//otherwise there was not significant movement and we will stop the velocity
						cameraVelocity.Set(0f, 0f);
					}
					
					//now move the camera based on the change
					Camera.main.transform.Translate(-changeInMovement.x, -changeInMovement.y, 0);
				}
			}
			
			// Updated even while dragging is disabled, so re-enabling does not jump from an old
			// finger position.
			lastTouch = Input.GetTouch (0).position;
		} else {
			// Glide speed is applied per frame, not per second, so glide distance depends on frame
			// rate.
			Camera.main.transform.Translate(-cameraVelocity.x, -cameraVelocity.y,0);
			
			ApplyCameraGlideFriction();//if not touching we want it to glide in the direction it last was first manipulated so we do this step
		}
	}
	
	/// <summary>
	/// Reduces each axis toward zero by 0.4 per second and stops once the speed drops below 0.05.
	/// </summary>
	private void ApplyCameraGlideFriction()
	{
		//first apply that static friction to slow the camera's x position
		if (cameraVelocity.x > 0)
			cameraVelocity.x -= 0.4f * Time.deltaTime;
		else
			cameraVelocity.x += 0.4f * Time.deltaTime;
		
		//then apply that friction to the y position as well
		if (cameraVelocity.y < 0)
			cameraVelocity.y += 0.4f * Time.deltaTime;
		else
			cameraVelocity.y -= 0.4f * Time.deltaTime;
		
		//check for min threshold and stop if near zero
		if (cameraVelocity.magnitude < .05)
		{
			cameraVelocity.Set(0f, 0f);
		}
	}

	public void SetDragEnabled(bool val)
	{
		dragEnabled = val;
	}
}
