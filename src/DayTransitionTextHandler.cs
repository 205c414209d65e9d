using UnityEngine;
using UnityEngine.UI;





/// <summary>
/// Fades the "Day N" and "Night Approaches" texts in over one second, holds them, then fades them
/// out.
/// </summary>
public class DayTransitionTextHandler : MonoBehaviour
{
	private Text txt;

	//will need to grab access to an independent controller that handles world status
	//i.e. daysSurvived, numberOfResources, 
	public GameObject worldStatusHolder;
	public GameObject timeHandler;

	private WorldStatus wStats;

	private float alphaTimer = 0f;


	private bool wasDayLastTimeIChecked = true;//boolean to check if it was day on last check
	private bool nightWarningInitiated = false;
	
	
	// Use this for initialization
	void Start ()
	{
		wStats = worldStatusHolder.GetComponent<WorldStatus>();
		txt = gameObject.GetComponent<Text>();
		txt.text = "Day " + wStats.daysSurvived;
		txt.color = new Color(1, 1, 1, 0);
	}
	
	// Update is called once per frame
	void Update ()
	{
		alphaTimer += Time.deltaTime;



		// Alpha ramps 0 to 1 in the first second, stays at 1 until 3 s, then 4 − t falls to 0 at 4
		// s and goes negative afterwards; the branch for t > 4 is never reached because the t > 3
		// branch takes it first.
		if (alphaTimer <= 1f) 
		{
			txt.color = new Color(1, 1, 1, alphaTimer);
			
		}
		else if(alphaTimer > 3f)
		{
			txt.color = new Color(1, 1, 1, 4-alphaTimer);
		}
		else if(alphaTimer > 4f)
		{
			txt.color = new Color(1, 1, 1, 0);
		}
		//if it is day and the last time it was checked it wasn't, begin fading in the color
		if ((wasDayLastTimeIChecked == false) && wStats.getIsDay () == true)
		{
			// Set before showing the text so the day text fires once per night-to-day change.
			wasDayLastTimeIChecked = true;
			ShowDayTransitionText();
		}

		if (wStats.getIsDay () == false)
			wasDayLastTimeIChecked = false;

		// Warns once per day when under 15 s remain before the change; the flag is cleared again
		// by ShowDayTransitionText.
		if (nightWarningInitiated == false && wStats.getIsDay() == true && timeHandler.GetComponent<TimeHandler>().currentTimeTillTransition < 15f)
		{
			nightWarningInitiated = true;
			ShowNightTransitionText();
		}
	}

	public void ShowNightTransitionText()
	{
		txt.text = "Night Approaches";
		alphaTimer = 0f;
	}

	public void ShowDayTransitionText()
	{
		nightWarningInitiated = false; //reset this warningboolean

		txt.text = "Day " + wStats.daysSurvived;
		alphaTimer = 0f;
	}
}
