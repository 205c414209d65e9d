using UnityEngine;

/// This class is so that the fog has the ability to hurt the player if the player is in it
public class PlaugeFog : MonoBehaviour {

	private CharacterStatus playerStatus; //This is the player status

	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Any villager touching fog dies at once, whatever its health.
	/// </summary>
	void OnTriggerEnter2D (Collider2D coll) {
                                                                                                            //Checks to see if the tags match when colliding
		if (this.gameObject.tag == "Fog" && coll.gameObject.tag == "PlayerCharacter") {
				playerStatus = coll.gameObject.GetComponent<CharacterStatus> ();
				playerStatus.KillCharacter ();
		}
	}
}
