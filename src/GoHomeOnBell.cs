using UnityEngine;

/// <summary>
/// Makes the bell ring and collects the characters touching it; a separate call sends every player
/// character toward the middle of the map.
/// </summary>
public class GoHomeOnBell : MonoBehaviour 
{
	public bool wasBellRung;
	private GameObject[] listOfPlayableCharacters;
	private Animator m_Anim; 
	private Vector2 newDestination;

	private bool isBellPlaying;
	private float bellTimer;

	public float newSpeed;

	private float delayTimer;
	private float delayBetweenRings = 4f;

	public bool didTheyTouch = false;

	public AudioClip bellRinging;
	private AudioSource audio;
	// Use this for initialization
	void Start () 
	{
		audio = gameObject.GetComponent<AudioSource> ();//audio player of this building can be used to produce audio
		m_Anim = gameObject.GetComponent<Animator>();
	}

	// Update is called once per frame
	void Update () 
	{
		delayTimer += Time.deltaTime;

		// Checks for contact only after 4 s since the last ring, so the bell cannot retrigger
		// straight away.
		if (delayTimer > delayBetweenRings)//MOVED HERE IN ORDER TO ALLOW BELL PLAYBACK TO BE A SEPARATE EVENT VS MOVING EVERYONE
		{
			//grabbing all gameObjects is probably expensive but I had trouble keeping track of each AI on the fly with an array so it might end up being better
			listOfPlayableCharacters = GameObject.FindGameObjectsWithTag ("PlayerCharacter");
			CheckIfPlayerCollidedWithMe ();//if any units come into contact with bell, it will be switched to true
			BellAnimation();
		}

	}


	private void CheckIfPlayerCollidedWithMe()
	{
		for (int i=0; i < listOfPlayableCharacters.Length; i++)
		{
			Collider2D player = listOfPlayableCharacters[i].GetComponent<Collider2D>();
			Collider2D bellColl = gameObject.GetComponent<Collider2D>();
			didTheyTouch = (bellColl.IsTouching(player));
			if (didTheyTouch)
			{
				wasBellRung = true;
				// One touching character is enough to set the flag, so the loop stops at the
				// first.
				return;
			}
		}
	}

	public void ReturnAllPlayerCharactersIfBellRung()
	{
		if (wasBellRung)
		{
			PlayerPrefs.SetInt("TutorialRingBell", 1);

			m_Anim.SetBool ("isbellRinging", true);
			audio.PlayOneShot(bellRinging);
			isBellPlaying = true;
			bellTimer = 0;
			delayTimer = 0;

			//ONLY GO HOME THE ONES WHO ARE CLOSEST TO HOME AKA THE HYPOTHESIS WHICH WORKS ON 4:3 SCREENS OF THE MAYOR
			for (int i=0; i < listOfPlayableCharacters.Length; i++)
			{
				GameObject player =  listOfPlayableCharacters[i];
				// Speed is doubled on each ring and never restored by this script, so repeated
				// rings keep raising it.
				float newSpeed = player.GetComponent <CharacterStatus>().GetSpeed() * 2;
				//if the character spawns inside the known area of 4:3 ratio go, otherwise just take them half way to the mayor
				if (player.transform.position.x < -14f || player.transform.position.x > 1.6f)
				{
					newDestination.x = Random.Range(-14f, 1.6f);//getting close to the mayor
				}
				else
				{
					newDestination.x = player.transform.position.x;
				}
				
				if (player.transform.position.y < -4f || player.transform.position.y > 6.5f)
				{
					newDestination.y = Random.Range(-4f, 6.5f);//getting close to the mayor
				}
				else
				{
					newDestination.y = player.transform.position.y;
				}
				
				player.GetComponent<CharacterStatus>().SetSpeed(newSpeed);
				
				player.GetComponent<Movement>().ManualDestinationOverride(newDestination);
			}

			wasBellRung = false;
			didTheyTouch = false;
		}
	}

	private void BellAnimation()
	{
		if (isBellPlaying)
		{
			bellTimer += Time.deltaTime;
		}

		if (bellTimer >= 1.5f)
		{
			m_Anim.SetBool("isbellRinging", false);
		}
	}
}
