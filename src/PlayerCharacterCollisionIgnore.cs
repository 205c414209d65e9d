using UnityEngine;

/// This script is attached to a player (villager) and dictates which collisions
/// to ignore in order to achieve certain game designs where e.g. the player should
/// not be able to walk beyond the entrance, or leave the village at all.
public class PlayerCharacterCollisionIgnore : MonoBehaviour
{
    // The gameobject that we want to be ignored for collision with the player such
    // as the walls we build or the entrance to the village, in the form of an
    // invisible collider at the entrance that will not allow the player to exit
    public GameObject ignoreLayer1;
    public GameObject ignoreLayer2;

    // Use this for initialization
    void Start()
    {
        // Both fields must be set in the Inspector.
        Physics2D.IgnoreCollision(ignoreLayer1.GetComponent<Collider2D>(), this.GetComponent<Collider2D>());
        Physics2D.IgnoreCollision(ignoreLayer2.GetComponent<Collider2D>(), this.GetComponent<Collider2D>());
    }

    // Update is called once per frame
    void Update()
    {
    }
}
