using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RestartButton : MonoBehaviour {

	// Flag signaling whether the Game Over conditions were met
	public bool IsGameOver;

	// GameOver delay in seconds
	public float GameOverDelay = 5.0f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The menu object is looked up by name every frame; the game over flag is copied from it.
		IsGameOver = GameObject.Find("Menu System").GetComponent<GameOverState>().WereGameOverConditionsMet;
	}

	
	public void RestartClick() {
		// Only restart if Game Over conditions are met
		if (IsGameOver) {
            // Turns the tutorial off before the scene is reloaded.
            PlayerPrefs.SetInt("DoTutorial", 0);
            SceneManager.LoadScene("MainScene");
        }
	}
}
