/*
 * Checks selecting, moving and using characters in the main scene through taps and walks: resource
 * pickup, recruiting injured villagers, healing at the silo, the bell, the Paladin's stats and
 * fence collisions. The two helpers read selection and inspiration from whether a named child's
 * renderer or image is enabled.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CharacterTests : Play
{
	static bool Selected(GameObject character) => character.transform.Find("SelectionSprite").GetComponent<SpriteRenderer>().enabled;
	static bool Inspired(GameObject character) => character.transform.Find("Canvas/Sprite_InspireIcon").GetComponent<Image>().enabled;

	[Fact]
	public void HoldSelectsAndTapSendsTheCharacterThere()
	{
		StartGame();
		// The Paladin stands at (-6, 1), so this tap selects it and it stays put. The next tap
		// elsewhere deselects it and sends it to that point, where the Destination and ClickMarker
		// objects also appear.
		Tap(new Vector2(-6, 1));
		Assert.True(Selected(Paladin));
		Wait(1);
		AssertAt(new Vector2(-6, 1), Paladin);

		Tap(new Vector2(-6, -1));
		Assert.False(Selected(Paladin));
		Wait(1.5f);
		AssertAt(new Vector2(-6, -1), Paladin);
		AssertAt(new Vector2(-6, -1), GameObject.Find("Destination"));
		AssertAt(new Vector2(-6, -1), GameObject.Find("ClickMarker"));
	}

	[Fact]
	public void SelectingAnotherCharacterDeselectsTheFirst()
	{
		StartGame();
		GameObject villager = Villagers[0];
		Tap(Position(Paladin));
		Tap(Position(villager));
		Assert.False(Selected(Paladin));
		Assert.True(Selected(villager));
		AssertAt(new Vector2(-6, 1), Paladin);
	}

	[Fact]
	public void TouchingResourcesCollectsThem()
	{
		StartGame();
		// Every resource spawn holds a wood, food or injured villager, matched with Vector2's 1e-5
		// equality.
		Assert.All(Tagged("ResourceSpawn"), spawn => Assert.Contains(new[] { "Wood", "Food", "Injured Villager" }.SelectMany(Tagged), r => Position(r) == Position(spawn)));
		Walk(Paladin, -9, 1);
		Assert.Equal("01", Get<Text>("Text_WoodCount").text);
		Walk(Paladin, -6, 2.8f);
		Assert.Equal("01", Get<Text>("Text_FoodCount").text);
		Wait(1);
		// A second after pickup, no food has come back to that spot.
		Assert.DoesNotContain(Tagged("Food"), food => Position(food) == new Vector2(-6, 2.8f));
	}

	[Fact]
	public void AnInjuredVillagerJoinsAndANewVillagerAppears()
	{
		// Seed 14 gives exactly one injured villager; otherwise Single throws.
		StartGame(seed: 14);
		GameObject injured = Tagged("Injured Villager").Single();
		Assert.Equal("2/3", Get<Text>("Text_VillagerCount").text);
		Walk(Paladin, Position(injured).x, Position(injured).y);
		Assert.Equal("3/3", Get<Text>("Text_VillagerCount").text);
		Assert.Equal(":03", Get<Text>("Text_VillagersCollected").text);
		Wait(2);
		// The collected object is destroyed within 2 s, so it compares equal to null.
		Assert.True(injured == null);
		Assert.Equal(3, Villagers.Length);
		Assert.Contains(Villagers, v => Position(v) == Position(Paladin));

		GameObject second = (GameObject)Object.Instantiate(Resources.Load("Injured Villager"), Position(Paladin) + Vector2.right * 3, Quaternion.identity);
		int waiting = World.GetInjuredVillagerCount();
		Paladin.GetComponent<Movement>().ManualDestinationOverride(Position(second));
		// ManualDestinationOverride moves the Paladin without taps. The new villager appears
		// between 0.5 and 1.5 s after pickup while the count text stays 3/3, and the text reads
		// 2/2 once two houses are destroyed.
		Assert.True(WaitUntil(() => World.GetInjuredVillagerCount() < waiting));
		Wait(0.5f);
		Assert.Equal(3, Villagers.Length);
		Wait(1);
		Assert.Equal(4, Villagers.Length);
		Assert.Equal("3/3", Get<Text>("Text_VillagerCount").text);

		Building("Villager_House", -12, 4).TakeDamage(1000);
		Building("Villager_House", -8, 4).TakeDamage(1000);
		Wait(0.1f);
		Assert.Equal("2/2", Get<Text>("Text_VillagerCount").text);
	}

	[Fact]
	public void AHurtCharacterIsHealedAtTheSiloForOneFood()
	{
		StartGame();
		Walk(Paladin, -6, 2.8f);
		Status(Paladin).health = 40;
		// Walking onto the silo at (-2.4, 1) with one food heals the Paladin to its 105 maximum
		// and spends the food; without food, health stays 40.
		Walk(Paladin, -2.4f, 1);
		Assert.Equal(105, Status(Paladin).health);
		Assert.Equal(0, Village.GetFoodAmount());

		Walk(Paladin, -6, 1);
		Status(Paladin).health = 40;
		Walk(Paladin, -2.4f, 1);
		Assert.Equal(40, Status(Paladin).health);
	}

	[Fact]
	public void RingingTheBellSendsEveryoneHomeAtDoubleSpeed()
	{
		StartGame();
		GameObject villager = Villagers[0];
		Walk(villager, -20, 0);
		AssertCannotClick("Button_RingBell");
		Walk(Paladin, -6, 5.2f);
		Run("click Button_RingBell");
		Assert.True(Get<Animator>("Bell").GetBool("isbellRinging"));
		// Ringing doubles the villager's speed from 2 to 4, and five seconds later its x lies
		// between -14 and 1.6 with speed 2 again.
		Assert.Equal(4, Status(villager).GetSpeed());
		AssertCannotClick("Button_RingBell");
		Wait(5);
		Assert.InRange(Position(villager).x, -14, 1.6f);
		Assert.Equal(2, Status(villager).GetSpeed());
	}

	[Fact]
	public void ThePaladinIsStrongerAndInspiresVillagersNearHim()
	{
		StartGame();
		Assert.Equal(105, Status(Paladin).maxHealth);
		Assert.Equal(15, Status(Paladin).attackStrength);
		GameObject villager = Villagers[0];
		Assert.True(Inspired(villager));
		Walk(villager, -12, -4);
		Assert.False(Inspired(villager));
	}

	[Fact]
	public void ThePaladinIgnoresCollisionsWithBothFences()
	{
		StartGame();
		Collider2D paladin = Paladin.GetComponent<Collider2D>();
		// Each fence ignores the Paladin, and GetIgnoreCollision checks both orders of the pair.
		Assert.All(Tagged("Fence"), fence => Assert.True(Physics2D.GetIgnoreCollision(fence.GetComponent<Collider2D>(), paladin)));
	}
}
