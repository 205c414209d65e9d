using UnityEngine;

public class ResourceStatus : MonoBehaviour
{
    //Prerequistes for the ResourceStatus
    public Vector3 position;                //The position of the GameObject in the scene
    public int amountToYield;               //The amount of the respective resource this current game object has to yield to the player's total amount of that resource
    public float collectionRadius;          //The radius within which the player has to be to initiate resource collection
    public float orientationInDegrees;      //The orientation of this GameObject in degrees
    public AudioClip collecting;            //The sound the object makes, like the clank sound on coins or the dink sound on trees
    AudioSource audio;                      //The audio interface

    // Use this for initialization
    void Start()
    {
        // The position is stored once at start-up and does not follow the object when it moves.
        this.position = this.gameObject.GetComponent<Transform>().position;
        audio = gameObject.GetComponent<AudioSource>();

        //For everything that extends this script and doesn't set or touch the position of this GameObject
        this.amountToYield = 1;
        this.collectionRadius = 1;
        this.orientationInDegrees = 90;
    }

    public void playSound() 
    {
        // Needs an AudioSource on the same object; audio is only set in Start.
        audio.PlayOneShot(collecting);
    }

    public AudioClip getSound() 
    {
        return collecting;
    }

    //Getters and setters for the ResourceStatus
    public Vector3 GetPosition()
    {
        return this.position;
    }
    public void SetPosition(Vector3 newPosition)
    {
        this.position = newPosition;
    }

    public int GetAmountToYield()
    {
        return this.amountToYield;
    }
    public void SetAmountToYield(int newAmountToYield)
    {
        this.amountToYield = newAmountToYield;
    }

    public float GetCollectionRadius()
    {
        return this.collectionRadius;
    }
    public void SetCollectionRadius(float newcollectionRadius)
    {
        this.collectionRadius = newcollectionRadius;
    }

    public float GetOrientationInDegrees()
    {
        return this.orientationInDegrees;
    }
    public void SetOrientationInDegrees(float newOrientationInDegrees)
    {
        this.orientationInDegrees = newOrientationInDegrees;
    }
}
