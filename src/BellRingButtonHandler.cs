using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the bell button only while it is day and the player has touched the home trigger; both
/// conditions are checked every frame.
/// </summary>
public class BellRingButtonHandler : MonoBehaviour {
	private GoHomeOnBell gHomeScript;
    private WorldStatus wStats;
	Button buttonRebuild;
	Image imageBlank;
	Image imageRebuild;

    // Use this for initialization
    void Start()
    {
		// Expects this button to sit two levels below the object carrying GoHomeOnBell.
		gHomeScript = transform.parent.parent.GetComponent<GoHomeOnBell>();
		buttonRebuild = GetComponent<Button>();
		imageBlank = this.GetComponent<Image>();
		imageRebuild = transform.Find("Image_RingBell").GetComponent<Image>();
        wStats = GameObject.Find("World").GetComponent<WorldStatus>();
    }
	
	// Update is called once per frame
	void Update () {
        if (!gHomeScript.didTheyTouch || !wStats.isDay)
        {
            // The button and both images are switched together so the hidden button cannot take
            // clicks.
            buttonRebuild.enabled = false;
            imageRebuild.enabled = false;
            imageBlank.enabled = false;
        }
        else if (gHomeScript.didTheyTouch && wStats.isDay)
        {
            buttonRebuild.enabled = true;
            imageRebuild.enabled = true;
            imageBlank.enabled = true;
        }
	}
}
