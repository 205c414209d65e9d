// Each test starts the program's own scenes (example/) and plays them with its typed commands.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static System.FormattableString;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Host.Start();
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Host.Run(command);
	}

	protected static void Wait(float seconds) => Run(Invariant($"wait {seconds}"));
	protected static void Tap(Vector2 point) => Run(Invariant($"tap {point.x} {point.y}"));
	/// <summary>Starts the game from the menu; the seed fixes where resources spawn and whom knights pick.</summary>
	protected static void StartGame(bool tutorial = false, int seed = 3)
	{
		Random.InitState(seed);
		Run("click Button_Play", tutorial ? "click Button_WithTutorial" : "click Button_WithoutTutorial");
	}
	protected static string Scene => SceneManager.GetActiveScene().name;
	protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	protected static GameObject Paladin => GameObject.Find("Paladin");
	protected static GameObject[] Villagers => Tagged("PlayerCharacter").Where(c => c.layer == LayerMask.NameToLayer("Villager")).ToArray();
	protected static GameObject[] Knights => Tagged("EnemyCharacter");
	protected static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);
	protected static CharacterStatus Status(GameObject character) => character.GetComponent<CharacterStatus>();
	protected static Vector2 Position(GameObject go) => go.transform.position;
	protected static WorldStatus World => Get<WorldStatus>("World");
	protected static VillageStatus Village => Get<VillageStatus>("Village");
	protected static TimeHandler Clock => Get<TimeHandler>("Text_CountdownClock");

	/// <summary>The building of that name nearest to a point.</summary>
	protected static BuildingStatus Building(string name, float x, float y) =>
		Object.FindObjectsOfType(typeof(BuildingStatus)).Cast<BuildingStatus>().Where(b => b.name == name)
			.OrderBy(b => Vector2.Distance(b.transform.position, new Vector2(x, y))).First();

	/// <summary>Taps the character to select it, taps the point, and waits until it is there.</summary>
	protected static void Walk(GameObject character, float x, float y)
	{
		Tap(Position(character));
		Tap(new Vector2(x, y));
		WaitUntil(() => character == null || Position(character) == new Vector2(x, y));
	}

	/// <summary>Runs frames until the condition holds, for at most the given seconds; says whether it holds.</summary>
	protected static bool WaitUntil(System.Func<bool> condition, float seconds = 30)
	{
		for (float waited = 0; waited < seconds && !condition(); waited += 0.02f)
			Wait(0.02f);
		return condition();
	}

	protected static void AssertAt(Vector2 expected, GameObject go) =>
		Assert.True(Position(go) == expected, go.name + " is at " + Position(go) + ", not " + expected);

	/// <summary>Runs the clock out, as the tutorial does, so that the next phase begins.</summary>
	protected static void EndPhase()
	{
		Clock.SetTimeTillTransition(0.05f);
		Wait(0.1f);
	}

	protected static void AssertCannotClick(string button) => Assert.Throws<System.ArgumentException>(() => Host.Run("click " + button));
}
