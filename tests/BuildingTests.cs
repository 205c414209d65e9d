/*
 * Checks house damage, repair, upgrade and rebuild in the main scene. Each test starts a game,
 * takes the house of that name nearest a point, and either stands the Paladin beside it or sets
 * wood directly. It then clicks building buttons by name and reads health, wood, tags and child
 * images. AssertCannotClick passes only when the host throws on the click.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BuildingTests : Play
{
	[Fact]
	public void DamagedBuildingsShowItAndAreRetaggedOnceDestroyed()
	{
		StartGame();
		// Houses start at 60 of a 100 maximum, so the bar fill and the sprite alpha are both 60 /
		// 100 = 0.6.
		BuildingStatus house = Building("Villager_House", -12, 4);
		Assert.Equal(60, house.health, 3);
		Assert.Equal(0.6f, house.transform.Find("Canvas/HealthBar").GetComponent<Image>().fillAmount, 3);
		Assert.Equal(0.6f, house.transform.Find("Sprite_House").GetComponent<SpriteRenderer>().color.a, 3);
		// 70 is more than the 60 left, and the tags are read only after 0.1 s of frames.
		house.TakeDamage(70);
		Wait(0.1f);
		Assert.True(house.isDestroyed);
		Assert.Equal("DestroyedBuilding", house.tag);
		Assert.Equal("DestroyedBuilding", house.transform.Find("Sprite_House").tag);
		Assert.False(house.transform.Find("Canvas/Sprite_HeartFull").GetComponent<Image>().enabled);
		Assert.Equal(5, World.GetNumberOfVillagerHomes());
	}

	[Fact]
	public void WoodRepairsThenUpgradesAHouseTouchedByDay()
	{
		StartGame();
		Walk(Paladin, -9, 1);
		Walk(Paladin, -3, 1);
		Walk(Paladin, -6, -3.5f);
		Assert.Equal(3, Village.GetWoodAmount());
		BuildingStatus house = Building("Villager_House", -4, -2);
		Walk(Paladin, -5.4f, -2);
		AssertCannotClick("Button_Upgrade");
		Run("click Button_Repair");
		// Repair costs 1 wood (3 to 2) and upgrade costs the other 2, raising maximum and health
		// from 100 to 150.
		Assert.Equal(100, house.health);
		Assert.Equal(2, Village.GetWoodAmount());
		AssertCannotClick("Button_Repair");
		Run("click Button_Upgrade");
		Assert.Equal(150, house.maxHealth);
		Assert.Equal(150, house.health);
		Assert.Equal(0, Village.GetWoodAmount());
		Assert.True(house.transform.Find("Canvas/Badges/Image_Badge1").GetComponent<Image>().enabled);
		Assert.False(house.transform.Find("Canvas/Badges/Image_Badge2").GetComponent<Image>().enabled);
	}

	[Fact]
	public void ADestroyedHouseIsRebuiltForThreeWood()
	{
		StartGame();
		BuildingStatus house = Building("Villager_House", -4, -2);
		house.TakeDamage(100);
		Village.SetWoodAmount(4);
		Walk(Paladin, -5.4f, -2);
		AssertCannotClick("Button_Repair");
		Run("click Button_Rebuild");
		Assert.Equal(100, house.health);
		Assert.Equal(1, Village.GetWoodAmount());
		Wait(0.1f);
		Assert.Equal("Building", house.tag);
	}

	[Fact]
	public void WithTooLittleWoodNothingChanges()
	{
		StartGame();
		BuildingStatus house = Building("Villager_House", -4, -2);
		Walk(Paladin, -5.4f, -2);
		Run("click Button_Repair");
		Assert.Equal(60, house.health, 3);
		house.SetHealth(100);
		Village.SetWoodAmount(1);
		// Frames run before each click, and neither upgrade with 1 wood nor rebuild with 2 changes
		// anything.
		Wait(0.1f);
		Run("click Button_Upgrade");
		Assert.Equal(100, house.maxHealth);
		house.TakeDamage(100);
		Village.SetWoodAmount(2);
		Wait(0.1f);
		Run("click Button_Rebuild");
		Assert.True(house.isDestroyed);
		Assert.Equal(2, Village.GetWoodAmount());
	}

	[Fact]
	public void ButtonsAreHiddenAtNightAndAwayFromTheHouse()
	{
		StartGame();
		Village.SetWoodAmount(5);
		AssertCannotClick("Button_Repair");
		Walk(Paladin, -5.4f, -2);
		// Standing 1.1 units further from the house than the spot where repair is offered hides it
		// again.
		Walk(Paladin, -6.5f, -2);
		AssertCannotClick("Button_Repair");
		Walk(Paladin, -5.4f, -2);
		EndPhase();
		AssertCannotClick("Button_Repair");
		Assert.Equal(60, Building("Villager_House", -4, -2).health, 3);
	}
}
