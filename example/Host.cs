// The start: registers the scenes and prefabs, loads the main menu, then reads typed commands
// (wait, tap, drag, pinch, click, quit), feeds the engine stand-in's input, runs frames and prints
// what the screen shows after each one.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
	public const float FrameSeconds = 0.02f;
	static readonly Vector2 screenCenter = new Vector2(Camera.pixelWidth / 2, Camera.pixelHeight / 2);

	public static void Main()
	{
		Start();
		Console.WriteLine(Screen());
		for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
		{
			if (line.Trim().Length == 0)
				continue;
			try
			{
				Run(line);
				Console.WriteLine(Screen());
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("? " + e.Message + " (commands: wait S, tap X Y, drag DX DY, pinch D, click NAME, quit)");
			}
		}
	}

	public static void Start()
	{
		Scenes.Register();
		Engine.LoadScene("MainMenuScene");
		Frames(1);
	}

	public static void Run(string command)
	{
		string[] words = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
		int scene = SceneManager.GetActiveScene().handle;
		switch (words[0])
		{
			case "wait": Frames((int)Math.Round(Number(1) / FrameSeconds)); break;
			case "tap": Tap(new Vector3(Number(1), Number(2), 0)); break;
			case "drag": Fingers(new[] { screenCenter }, new[] { new Vector2(Number(1), Number(2)) }); break;
			case "pinch":
				var apart = new Vector2(Number(1) / 2, 0);
				Fingers(new[] { screenCenter - new Vector2(100, 0), screenCenter + new Vector2(100, 0) }, new[] { -apart, apart });
				break;
			case "click": Click(string.Join(" ", words.Skip(1))); break;
			default: throw new ArgumentException("unknown command " + words[0]);
		}
		// A scene that was just loaded gets its first frame before the screen is shown.
		if (SceneManager.GetActiveScene().handle != scene)
			Frames(1);
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame(FrameSeconds);
	}

	/// <summary>Presses mouse button 0 for 0.1 s at a world point and lets go.</summary>
	static void Tap(Vector3 world)
	{
		Vector3 pixel = Camera.main.WorldToScreenPoint(world);
		Input.SetMouse(true, pixel);
		Frames(5);
		Input.SetMouse(false, pixel);
		Frames(1);
	}

	/// <summary>Fingers touch down, each moves by its distance in ten frames, and they lift.</summary>
	static void Fingers(Vector2[] start, Vector2[] distance)
	{
		Touch At(int finger, int step, TouchPhase phase) => new Touch
		{
			position = start[finger] + distance[finger] * (step / 10f),
			deltaPosition = phase == TouchPhase.Moved ? distance[finger] / 10 : Vector2.zero,
			phase = phase
		};
		Touch[] All(int step, TouchPhase phase) => start.Select((_, finger) => At(finger, step, phase)).ToArray();
		Input.SetTouches(All(0, TouchPhase.Began));
		Frames(1);
		for (int step = 1; step <= 10; step++)
		{
			Input.SetTouches(All(step, TouchPhase.Moved));
			Frames(1);
		}
		Input.SetTouches(All(10, TouchPhase.Ended));
		Frames(1);
		Input.SetTouches();
		Frames(1);
	}

	/// <summary>Presses the button on the object of that name, only while it is shown and enabled.</summary>
	static void Click(string name)
	{
		Button button = Buttons().FirstOrDefault(b => b.name == name);
		if (button == null)
			throw new ArgumentException(name + " is not a button that can be pressed now");
		button.onClick.Invoke();
		Frames(1);
	}

	static Button[] Buttons() => Object.FindObjectsOfType(typeof(Button)).Cast<Button>()
		.Where(b => b.enabled && b.onClick.GetPersistentEventCount() > 0).ToArray();

	public static string Screen()
	{
		var screen = new StringBuilder("== " + SceneManager.GetActiveScene().name);
		WorldStatus world = GameObject.Find("World")?.GetComponent<WorldStatus>();
		if (world != null)
			screen.Append(world.isDay ? ", day " : ", night of day ").Append(world.daysSurvived);
		if (Time.timeScale == 0)
			screen.Append(", time stopped");
		Camera camera = Camera.main;
		if (camera != null)
			screen.Append(", camera ").Append((Vector2)camera.transform.position).Append(" size ").Append(camera.orthographicSize.ToString("0.00"));
		screen.AppendLine();
		var texts = Object.FindObjectsOfType(typeof(Text)).Cast<Text>().Where(t => t.enabled && t.color.a > 0 && t.text.Length > 0);
		screen.AppendLine("texts: " + string.Join(" | ", texts.Select(t => t.name + " \"" + t.text + "\"")));
		screen.AppendLine("buttons: " + string.Join(", ", Buttons().Select(b => b.name)));
		foreach (string tag in new[] { "PlayerCharacter", "EnemyCharacter" })
			foreach (GameObject character in GameObject.FindGameObjectsWithTag(tag))
			{
				CharacterStatus status = character.GetComponent<CharacterStatus>();
				screen.Append(character.name + " " + (Vector2)character.transform.position + " health " + status.health.ToString("0.#") + "/" + status.maxHealth.ToString("0.#"));
				if (character.transform.Find("SelectionSprite")?.GetComponent<SpriteRenderer>().enabled == true)
					screen.Append(" selected");
				if (character.transform.Find("Canvas/Sprite_InspireIcon")?.GetComponent<Image>().enabled == true)
					screen.Append(" inspired");
				screen.AppendLine();
			}
		foreach (BuildingStatus building in Object.FindObjectsOfType(typeof(BuildingStatus)).Cast<BuildingStatus>())
			screen.AppendLine(building.name + " " + (Vector2)building.transform.position + " health " + building.health.ToString("0.#") + "/" + building.maxHealth.ToString("0.#")
				+ (building.isDestroyed ? " destroyed" : "") + (building.numUpgrades > 0 ? " upgrades " + building.numUpgrades : ""));
		var ground = new[] { "Wood", "Food", "Injured Villager" }.SelectMany(GameObject.FindGameObjectsWithTag);
		screen.Append("on the ground: " + string.Join(", ", ground.Select(r => r.name + " " + (Vector2)r.transform.position)));
		return screen.ToString();
	}
}
