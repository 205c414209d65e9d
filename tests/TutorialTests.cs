/*
 * Drives the whole tutorial as one scripted run. Each step waits for the tutorial box to show the
 * expected sentence, then performs the tap, gesture, walk or button click that moves the tutorial
 * on. The run covers the day steps, the bell that brings night, and healing at the silo. The last
 * step checks that the text box is removed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : Play
{
	/// <summary>Waits up to a while for the tutorial box to show the text.</summary>
	static void Shows(string text, float seconds = 3)
	{
		// The null-conditional lets this poll before the box exists. WaitUntil's result is
		// ignored, so the next line reports the wrong text instead.
		WaitUntil(() => GameObject.Find("BoxText")?.GetComponent<Text>().text == text, seconds);
		Assert.Equal(text, GameObject.Find("BoxText").GetComponent<Text>().text);
	}

	[Fact]
	public void TutorialWalksThroughTheDayAndTheNight()
	{
		StartGame(tutorial: true);
		Shows("Tap on your Paladin to select him.");
		Wait(10);
		// Ten seconds in, less than one second has passed off the countdown, so the clock is held
		// while the tutorial waits. A normal game shows 2:50 by then.
		Assert.True(Clock.currentTimeTillTransition > 179);
		Tap(new Vector2(-6, 1));
		Shows("Then tap someplace to move him.");
		Tap(new Vector2(-6, -0.5f));
		Shows("You can move villagers in the same way. You lose if all villagers die.");
		Tap(Position(Villagers[0]));
		Shows("Swipe to move camera");
		Run("drag 400 0");
		Shows("Pinch to zoom");
		Run("pinch 100");
		Shows("Collect grain to increase your food supply. You use grain to heal town's folk.");
		Walk(Paladin, -6, 2.8f);
		Shows("Collect trees to increase your wood supply. You use wood to repair houses.");
		Walk(Paladin, -9, 1);
		Shows("Your Paladin can collect resources, just like villagers. You lose if your Paladin dies.");
		// This message follows the previous one without any input, so it gets a longer timeout.
		Shows("Move someone near a house and tap the Repair Icon on houses have them repair damage.", 5);
		Walk(Paladin, -3, 1);
		Walk(Paladin, -6, -3.5f);
		Walk(Paladin, -5.4f, -2);
		Run("click Button_Repair");
		Shows("You can increase the strength of the house by tapping the icon again. But it uses 2 wood.");
		Run("click Button_Upgrade");
		// These messages each move on only when the generic Button is clicked.
		foreach (string text in new[] {
			"If a plague knight destroys a house, rebuild it by tapping this icon.",
			"You can only rebuild and upgrade houses during the day. You lose if all houses are destroyed",
			"Plague Knights raid the village every Night. You must defend your people and houses.",
			"See how many days you can protect your village.",
			"DEATH IS INEVITABLE!",
			"Night is approaching, anyone left outside the village when night arrives will perish by plague fog." })
		{
			Shows(text);
			Run("click Button");
		}
		Shows("All villagers will return to the village if you send someone to the bell and tap the bell icon.");
		Walk(Paladin, -6, 5.2f);
		Run("click Button_RingBell");

		Shows("Select a unit and tap a enemy to have them attack! They attack when they touch the enemy.");
		// Ringing the bell has turned day into night.
		Assert.False(World.isDay);
		// Waits up to two minutes, since this message depends on how the night fight goes.
		Shows("Both the paladin and villagers can attack Plague Knights.", 120);
		Shows("Villagers are inspired and stronger when they are near the Paladin.", 5);
		Run("click Button");
		Shows("Take your people to the silo to heal them.");
		// The Paladin arrives at half health, and walking to the silo doubles it from 52.5 to 105.
		Assert.Equal(52.5f, Status(Paladin).health);
		Walk(Paladin, -2.4f, 1);
		Shows("SURVIVE THE NIGHT!");
		Assert.Equal(105, Status(Paladin).health);
		Wait(3.5f);
		Assert.Null(GameObject.Find("TutorialTextBox(Clone)"));
	}
}
