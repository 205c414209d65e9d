/*
 * Fades a black image toward transparent each frame and switches it off after two seconds,
 * whatever alpha is left by then.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameFadeInScript : MonoBehaviour
{
	public Image blackImageFadeIn;

	public float timeToFadeSeconds;

	private float timeToDisableSeconds = 2f;



	// Use this for initialization
	void Start () 
	{
	}

	void Update()
	{
		timeToDisableSeconds -= Time.deltaTime;

		blackImageFadeIn.color = Color.Lerp (blackImageFadeIn.color, new Color (0,0,0,0), timeToFadeSeconds * Time.deltaTime);

		if (timeToDisableSeconds <= 0f) 
		{
			blackImageFadeIn.enabled = false;
		}
		
	}

}
