/*
 * Keeps a badge at its starting offset from its parent with its starting rotation, undoing any
 * parent rotation after each frame's movement.
 */
using UnityEngine;

public class FixedBadges : MonoBehaviour {

	private Vector3 initialPositionRelativeToParent;
	private Quaternion initialRotation;

	void Awake()
	{
		initialRotation = transform.rotation;
		initialPositionRelativeToParent = transform.position - transform.parent.transform.position;
	}
	void LateUpdate () 
	{
		transform.rotation = initialRotation;
		transform.position = transform.parent.transform.position + initialPositionRelativeToParent; 
	}
}
