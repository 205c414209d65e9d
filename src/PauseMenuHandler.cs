/*
 * Awake finds and hides the pause screen, before PauseMenu's Start reads this array.
 */
using UnityEngine;

public class PauseMenuHandler : MonoBehaviour
{
    public GameObject[] pauseMenuArray = new GameObject[1];
    // Stuff for Pause Menu
    void Awake()
    {
        pauseMenuArray[0] = GameObject.Find("Screen_PauseMenu");
        pauseMenuArray[0].SetActive(false);

    }
}
