using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour {

    public bool isGamePaused = false;
    GameObject[] pauseMenuArray = new GameObject[1];
    public AudioClip quitGame;
    AudioSource audio;

    // Use this for initialization
    void Start()
    {
        audio = gameObject.GetComponent<AudioSource>();
        pauseMenuArray[0] = GameObject.Find("Menu System").GetComponent<PauseMenuHandler>().pauseMenuArray[0];
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void PauseOnClick()
    {
        // stop time and show pause menu
        Time.timeScale = 0;
        // With timeScale at 0, Time.deltaTime is 0, so timers and movement driven by deltaTime
        // freeze.
        pauseMenuArray[0].SetActive(true);
    }

    public void ResumeGameOnClick()
    {
        // close pause menu and resume time
        pauseMenuArray[0].SetActive(false);
        Time.timeScale = 1;
    }

    public void ReturnToMainMenuOnClick()
    {
        // LoadScene is called right after PlayOneShot, so the clip may be cut off when this object
        // is destroyed.
        audio.PlayOneShot(quitGame);

        // Load main menu scene
        SceneManager.LoadScene("MainMenuScene");
    }

    /// <summary>
    /// timeScale is not reset here, so a restart from the paused menu keeps timeScale at 0 unless
    /// it is set elsewhere.
    /// </summary>
    public void RestartGameOnClick()
    {
        // Skip the tutorial
        PlayerPrefs.SetInt("DoTutorial", 0);

        // Load main game scene
        SceneManager.LoadScene("MainScene");
    }
    
}
