using UnityEngine;

public class MainMenuHandler : MonoBehaviour
{
    public GameObject[] tutorialArray = new GameObject[1];
    public GameObject[] creditsArray = new GameObject[1];

    void Awake()
    {
        // Getting the Gameobjects to turn off and on
        tutorialArray[0] = GameObject.Find("Tutorial Popup");
        // These are the only Find calls that can see the popups, since Find skips inactive objects
        // and this runs before any Start.
        creditsArray[0] = GameObject.Find("Credit View");

        // Initially these objects are not shown, so we turn them off
        tutorialArray[0].SetActive(false);
        creditsArray[0].SetActive(false);
    }
    
}
