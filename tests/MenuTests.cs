/*
 * Checks the menus: credits and back, the tutorial choice stored in PlayerPrefs under DoTutorial,
 * and game over when the Paladin, every villager or every building is gone. It also covers pause,
 * resume and restart. Most tests click buttons by name and read the scene, the time scale and
 * which screens exist.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MenuShowsCreditsAndGoesBack()
	{
		// A test starts in the main menu with neither popup present.
		Assert.Null(GameObject.Find("Tutorial Popup"));
		Assert.Null(GameObject.Find("Credit View"));
		Run("click Button_Credits");
		Assert.NotNull(GameObject.Find("Credit View"));
		Run("click Button_Back");
		Assert.Equal("MainMenuScene", Scene);
		Assert.Null(GameObject.Find("Credit View"));
	}

	[Fact]
	public void PlayAsksAboutTheTutorialAndStartsWithOrWithoutIt()
	{
		Run("click Button_Play");
		Assert.NotNull(GameObject.Find("Tutorial Popup"));
		Assert.Null(GameObject.Find("Credit View"));
		Run("click Button_WithoutTutorial");
		Assert.Equal("MainScene", Scene);
		Assert.Null(GameObject.Find("TutorialTextBox(Clone)"));

		// Host.Start restarts play, so the next StartGame clicks Play again from the menu.
		Host.Start();
		StartGame(tutorial: true);
		Assert.Equal(1, PlayerPrefs.GetInt("DoTutorial"));
		Assert.NotNull(GameObject.Find("TutorialTextBox(Clone)"));
	}

	[Fact]
	public void GameOverWithoutPaladinShowsAfterItsDelayStopsTimeAndRestarts()
	{
		StartGame();
		Status(Paladin).KillCharacter();
		// The game-over screen appears between 2 and 3.5 s after the Paladin dies and stops time.
		// Restart sets time back to 1 and DoTutorial to 0.
		Wait(2);
		Assert.Null(GameObject.Find("Screen_GameOver"));
		Wait(1.5f);
		Assert.NotNull(GameObject.Find("Screen_GameOver"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Prefab_Skeleton(Clone)", GameObject.Find("Prefab_Skeleton(Clone)").name);

		Run("click Button_RestartGame");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, PlayerPrefs.GetInt("DoTutorial"));
		Assert.Equal(2, Villagers.Length);
		Assert.NotNull(Paladin);
	}

	[Fact]
	public void GameIsOverWithNoVillagersOrNoBuildings()
	{
		StartGame();
		foreach (GameObject villager in Villagers)
			Status(villager).KillCharacter();
		Wait(3.5f);
		Assert.True(Get<GameOverState>("Menu System").WereGameOverConditionsMet);
		Assert.NotNull(GameObject.Find("Screen_GameOver"));

		Host.Start();
		StartGame();
		// FindObjectsOfType returns Object[], and foreach casts each element to BuildingStatus.
		foreach (BuildingStatus building in Object.FindObjectsOfType(typeof(BuildingStatus)))
			building.TakeDamage(1000);
		Wait(3.5f);
		Assert.Equal(0, Get<GameOverState>("Menu System").numberOfBuildings);
		Assert.NotNull(GameObject.Find("Screen_GameOver"));
	}

	[Fact]
	public void PauseStopsTimeUntilResumed()
	{
		StartGame();
		Run("click Button_Pause");
		// The clock text read while paused must match after 3 s and differ after resuming.
		string clock = Get<UnityEngine.UI.Text>("Text_CountdownClock").text;
		Wait(3);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(clock, Get<UnityEngine.UI.Text>("Text_CountdownClock").text);
		Run("click Button_Resume");
		Assert.Null(GameObject.Find("Screen_PauseMenu"));
		Wait(3);
		Assert.NotEqual(clock, Get<UnityEngine.UI.Text>("Text_CountdownClock").text);

		Run("click Button_Pause", "click Button_MainMenu");
		Assert.Equal("MainMenuScene", Scene);
	}

	[Fact]
	public void RestartFromThePauseMenuRunsTimeAgain()
	{
		StartGame();
		Run("click Button_Pause", "click Button_Restart");
		Assert.Equal("MainScene", Scene);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("Screen_PauseMenu"));
	}
}
