using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuController : MonoBehaviour
{

    GameObject[] tutorialArray = new GameObject[1];
    GameObject[] creditsArray = new GameObject[1];

    // Use this for initialization
    void Start()
    {
        // Find the screens to disactivate
        tutorialArray[0] = GameObject.Find("Main Menu").GetComponent<MainMenuHandler>().tutorialArray[0];
        // Copies the references that MainMenuHandler collected in Awake; GameObject.Find cannot
        // see the popups here because the handler has already deactivated them.
        creditsArray[0] = GameObject.Find("Main Menu").GetComponent<MainMenuHandler>().creditsArray[0];
    }

    // Functions used for screen changes

    public void SetTutorialFalse()
    {
        tutorialArray[0].SetActive(false);
    }

    public void SetTutorialTrue()
    {
        tutorialArray[0].SetActive(true);
    }

    public void SetCreditsFalse()
    {
        creditsArray[0].SetActive(false);
    }

    public void SetCreditsTrue()
    {
        creditsArray[0].SetActive(true);
    }

    public void ShowCreditsOnClick()
    {
        SetCreditsTrue();
        SetTutorialFalse();
    }

    public void ReloadMainMenu()
    {
        SetTutorialTrue();
        SetCreditsTrue();
        SceneManager.LoadScene("MainMenuScene");
    }
    
    public void AskForTutorialOnClick()
    {
        SetTutorialTrue();
        SetCreditsFalse();
    }

    /// <summary>
    /// Stores the tutorial choice in PlayerPrefs so the main scene can read it after the scene
    /// change.
    /// </summary>
    public void StartGameWithTutorial()
    {
        // We set the doTutorial value to 1 
        // (true) and we call for the main scene
        PlayerPrefs.SetInt("DoTutorial", 1);
        SceneManager.LoadScene("MainScene");
    }

    // Starting the Game without a tutorial
    public void StartGameWithoutTutorial()
    {
        // We set the doTutorial value to 0 
        // (false) and we call for the main scene
        PlayerPrefs.SetInt("DoTutorial", 0);
        SceneManager.LoadScene("MainScene");
    }
}
