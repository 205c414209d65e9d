/*
 * Tests whether a world-space point lies inside a given circle or box collider by passing it to
 * OverlapPoint.
 */
using UnityEngine;

public class IsPointInCollider : MonoBehaviour
{
	public bool IsPointInsideCircleCollider (Vector2 refPoint, CircleCollider2D circle)
	{
		return circle.OverlapPoint (refPoint);
	}

	public bool IsPointInsideBoxCollider(Vector2 refPoint, BoxCollider2D box)
	{
		return box.OverlapPoint (refPoint);
	}
}
