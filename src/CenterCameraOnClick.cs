using UnityEngine;

public class CenterCameraOnClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// When a mouse button is pressed
		if(Input.GetMouseButtonDown(0) ){
			// Get mouse position
			float mousePosX = Input.mousePosition.x;
			float mousePosY = Input.mousePosition.y;
			// Only screen x and y are passed, so z is 0 and the result's z depends on the camera's
			// clip plane.
			Vector3 mousePosition = Camera.main.ScreenToWorldPoint(new Vector3(mousePosX, mousePosY));

			transform.position = mousePosition;
		}
	}
}
