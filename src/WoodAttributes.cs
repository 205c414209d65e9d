/*
 * Holds a wood source's position, yield, collection radius and orientation behind getter and
 * setter pairs, though the fields are also public.
 */
using UnityEngine;

public class WoodAttributes : MonoBehaviour
{
    public Vector3 position;
    public int amountToYield;
    public float collectionRadius;
    public float orientationInDegrees;

    /// <summary>
    /// Start replaces any values set earlier, including values set in the Inspector, with a yield
    /// of 1, a radius of 1 and an orientation of 90 degrees.
    /// </summary>
    void Start()
    {
        // The position is copied once, so GetPosition does not follow later movement of the object
        // unless SetPosition is called.
        position = this.gameObject.GetComponent<Transform>().position;
        amountToYield = 1;
        collectionRadius = 1f;
        orientationInDegrees = 90f;
    }

    public Vector3 GetPosition()
    {
        return position;
    }

    public void SetPosition(Vector3 newPosition)
    {
        position = newPosition;
    }

    public int GetAmountToYield()
    {
        return amountToYield;
    }

    public void SetAmountToYield(int newAmountToYield)
    {
        amountToYield = newAmountToYield;
    }

    public float GetCollectionRadius()
    {
        return collectionRadius;
    }

    public void SetCollectionRadius(float newcollectionRadius)
    {
        collectionRadius = newcollectionRadius;
    }

    public float GetOrientationInDegrees()
    {
        return orientationInDegrees;
    }

    public void SetOrientationInDegrees(float newOrientationInDegrees)
    {
        orientationInDegrees = newOrientationInDegrees;
    }


}
