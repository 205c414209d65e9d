/*
 * Counts paladins, villagers and buildings each frame; once any count is zero it plays a game-over
 * sound, waits GameOverDelay seconds, then shows the Screen_GameOver canvas and pauses time. The
 * canvas is looked up by name and kept in a one-slot array, because a lookup by name cannot find
 * it after it has been deactivated.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
[RequireComponent(typeof(Button))]
[RequireComponent(typeof(RectTransform))]
public class GameOverState : MonoBehaviour
{
	public bool WereGameOverConditionsMet = false; //If it is true, the game menu shows up
	public int numberOfPaladins;
	public int numberOfVillagers;
	public int numberOfBuildings;
	public float GameOverDelay;

	private GameObject[] gameOverArray;

	private bool audioHasPlayed;
	public AudioClip gameOver;
	private AudioSource audio;

	void Start()
	{
		WereGameOverConditionsMet = false;
		numberOfPaladins = GetNumberOfPaladins ();
		numberOfVillagers = GetNumberOfVillagers();
		numberOfBuildings = GetNumberOfBuildings();
		// Restores normal time speed, so play runs even if a timeScale of 0 was left set.
		Time.timeScale = 1;
		audio = gameObject.GetComponent<AudioSource>();
	}

	void Update ()
	{
		numberOfPaladins = GetNumberOfPaladins ();
		numberOfVillagers = GetNumberOfVillagers ();
		numberOfBuildings = GetNumberOfBuildings ();
		GameObject invisibleCanvas;

		invisibleCanvas = GameObject.Find ("Screen_GameOver");

		//IF THERE ARE NO PLAYABLE CHARACTERS OR VILLAGERS OR BUILDINGS, GAME OVER
		if (numberOfPaladins == 0 || numberOfVillagers == 0 || numberOfBuildings == 0)
		{
			WereGameOverConditionsMet = true;
			// audioHasPlayed is never reset, so the sound plays at most once for this component
			// even if the counts recover.
			if(audioHasPlayed == false){
				audio.PlayOneShot(gameOver);
				audioHasPlayed = true;}
		}

		//GAME NOT OVER YOU STILL HAVE PEOPLE OR BUILDINGS
		if (numberOfPaladins > 0 && numberOfVillagers > 0 && numberOfBuildings > 0) 
		{
			WereGameOverConditionsMet = false;
		}
		

		if (WereGameOverConditionsMet == false)
		{
			// Only the first lookup is stored, so the first Update has to run while the canvas is
			// still active.
			if(gameOverArray == null)
			{
				gameOverArray = new GameObject[1];

				gameOverArray [0] = invisibleCanvas;
			}

			if (invisibleCanvas != null)
			{
				invisibleCanvas.SetActive (false);
			}

		}

		else
		{
			// With GameOverDelay at 1, roughly one second of frames passes before the canvas
			// appears; a delay of zero or below shows it at once.
			if (GameOverDelay >= 0)
			{
				GameOverDelay -= Time.deltaTime;
			}
			if (GameOverDelay <= 0)
			{
				invisibleCanvas = gameOverArray [0];
				invisibleCanvas.SetActive (true);
				// A timeScale of 0 also makes Time.deltaTime zero, which stops time-based logic.
				Time.timeScale = 0;
			}

		}
	}


	public int GetNumberOfPaladins()
	{
		GameObject[] allPlayableCharacters = gameObject.GetComponent <UtilityScript>().FindGameObjectsWithLayer ("Paladin");
		if (allPlayableCharacters == null)
		{
			return 0;
		}
		else
		{
			return allPlayableCharacters.Length;
		}
	}

	public int GetNumberOfVillagers()
	{
		GameObject[] allPlayableCharacters = gameObject.GetComponent <UtilityScript>().FindGameObjectsWithLayer ("Villager");
		if (allPlayableCharacters == null)
		{
			return 0;
		}
		else
		{
			return allPlayableCharacters.Length;
		}
	}

	public int GetNumberOfBuildings()
	{
		GameObject[] allBuildings = GameObject.FindGameObjectsWithTag ("Building");
		if (allBuildings == null)
		{
			return 0;
		}
		else
		{
			int numberOfBuildings = 0;
			for(int i = 0; i < allBuildings.Length; i++)
			{
				// Objects tagged Building but named New Sprite or Sprite_House are left out of the
				// count.
				if(allBuildings[i].transform.name != "New Sprite" && allBuildings[i].transform.name != "Sprite_House")
				{
				numberOfBuildings++;
				}
			}
			return numberOfBuildings;
		}
	}
}
