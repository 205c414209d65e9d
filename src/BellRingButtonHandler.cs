/*
 * Each frame, shows the bell-ringing button only while it is day and the GoHomeOnBell component
 * two levels up reports a touch; otherwise the button, its blank background image and the bell
 * icon are hidden together.
 */
using UnityEngine;
using UnityEngine.UI;

public class BellRingButtonHandler : MonoBehaviour {
	private GoHomeOnBell gHomeScript;
    private WorldStatus wStats;
	Button buttonRingBell;
	Image imageBlank;
	Image imageRingBell;

    // Use this for initialization
    void Start()
    {
		gHomeScript = transform.parent.parent.GetComponent<GoHomeOnBell>();
		buttonRingBell = GetComponent<Button>();
		imageBlank = this.GetComponent<Image>();
		imageRingBell = transform.Find("Image_RingBell").GetComponent<Image>();
        wStats = GameObject.Find("World").GetComponent<WorldStatus>();
    }
	
	// Update is called once per frame
	void Update () {
        // The else branch is the exact complement, so the three components always share one
        // enabled state.
        if (!gHomeScript.didTheyTouch || !wStats.isDay)
        {
            buttonRingBell.enabled = false;
            imageRingBell.enabled = false;
            imageBlank.enabled = false;
        }
        else if (gHomeScript.didTheyTouch && wStats.isDay)
        {
            buttonRingBell.enabled = true;
            imageRingBell.enabled = true;
            imageBlank.enabled = true;
        }
	}
}
