/*
 * Holds a pressed latch that OnClick sets and that stays set until UnClickThatButton clears it.
 */
using UnityEngine;


public class TutorialButton : MonoBehaviour {

    private bool pressed = false;

	public void OnClick()
    {
        pressed = true;
    }

	public bool GetIsPressed()
    {
        return pressed;
    }

    public void UnClickThatButton()
    {
        pressed = false;
    }
}
