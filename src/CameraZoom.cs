/*
 * Each frame, shrinks or grows the main camera's orthographic size while zoomIn or zoomOut is set
 * and the size is within minSize or maxSize. Smooth mode scales by 1.001, otherwise zoomSpeed is
 * added or subtracted.
 */
using UnityEngine;

public class CameraZoom : MonoBehaviour {

	public bool zoomIn = true;
	public GameObject objectToZoomInOn;
	public float zoomSpeed = 1.1f; // In world units
	public int minSize = 3;
	public int maxSize = 10;

	public bool zoomOut = false;
	public bool smoothZoom = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(smoothZoom) {

			if(zoomIn) {
				if(Camera.main.orthographicSize > minSize) {
					Camera.main.orthographicSize /= 1.001f;
				}
			}
			if(zoomOut) {
				if(Camera.main.orthographicSize < maxSize) {
				Camera.main.orthographicSize *= 1.001f;
				}
			}
		}
		else {
			if(zoomIn) {
				if(Camera.main.orthographicSize > minSize) {
					// The bound is checked before the step, so size 3.5 with zoomSpeed 1.1 ends at
					// 2.4, below minSize 3.
					Camera.main.orthographicSize -= zoomSpeed;
				}
			}
			if(zoomOut) {
				if(Camera.main.orthographicSize < maxSize) {
				Camera.main.orthographicSize += zoomSpeed;
				}
			}
		}

	}
}
