/*
 * Each frame marks player characters within inspireDistance of this object as inspired and shows
 * their inspire icon, and clears both for those farther away. The object named Paladin is skipped,
 * and a character exactly at the distance keeps its current state.
 */
using UnityEngine;
using UnityEngine.UI;

public class PaladinInspire : MonoBehaviour
{
    GameObject[] players;
    public float inspireDistance;

	// Use this for initialization
	void Start ()
	{
	    if (players == null)
	    {
	        players = GameObject.FindGameObjectsWithTag("PlayerCharacter");
	    }
    }
	
	// Update is called once per frame
	void Update () {
	    // Fetching the list every frame picks up characters that appear later.
	    players = GameObject.FindGameObjectsWithTag("PlayerCharacter");
		for(int i = 0; i < players.Length; i++)
	    {
	        // the paladin does not inspire itself, so skip it
	        if (GameObject.Find("Paladin") == players[i].gameObject)
	        {
	            continue;
	        }

	        float distance = Vector2.Distance(gameObject.transform.position, players[i].gameObject.transform.position);

            if(Mathf.Abs(distance) < inspireDistance)
            { 
                // Records the tutorial step whenever any character is in range.
                PlayerPrefs.SetInt("TutorialInspire", 1);
                players[i].gameObject.GetComponent<CharacterStatus>().setInspired(true);
                players[i].transform.Find("Canvas/Sprite_InspireIcon").GetComponent<Image>().enabled = true;
            }
            else if(Mathf.Abs(distance) > inspireDistance)
            {
                players[i].gameObject.GetComponent<CharacterStatus>().setInspired(false);
                players[i].transform.Find("Canvas/Sprite_InspireIcon").GetComponent<Image>().enabled = false;
            }
        }        
    }
}
