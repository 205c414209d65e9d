/*
 * Tests of the night raid. Each fact starts a game and forces a wave of plague knights with Raid,
 * which sets the spawn point's wave size before ending the day phase. The facts then check how
 * many knights spawn, what they target, how much damage they deal and how often, and how their
 * skeletons are removed. KnightSkeletons and NextHit let the facts poll scene state that changes
 * over time.
 */
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

public class RaidTests : Play
{
	/// <summary>Night falls with the spawner releasing its whole wave at once.</summary>
	static void Raid(float startingNumber)
	{
		Get<WaveController>("EnemySpawnPoint").StartingNumber = startingNumber;
		Get<EnemySpawner>("EnemySpawnPoint").randomTimeToSpawnModifier = -10;
		EndPhase();
		// The short wait lets the spawned knights exist before callers read Knights.
		Wait(0.2f);
	}

	/// <summary>
	/// Matches the clone name exactly, so villager skeletons ("Prefab_Skeleton(Clone)") are not
	/// counted.
	/// </summary>
	static int KnightSkeletons => Object.FindObjectsOfType(typeof(SkeletonFader)).Count(s => s.name == "Prefab_PlagueKnightSkeleton(Clone)");

	/// <summary>Waits for the health to drop and returns by how much.</summary>
	static float NextHit(Func<float> health)
	{
		float before = health();
		// The test fails here when WaitUntil reports that health never changed.
		Assert.True(WaitUntil(() => health() != before));
		// Positive for damage: health going from 100 to 90 returns 10.
		return before - health();
	}

	[Fact]
	public void KnightsRaidAtNightMoreEachDayAndDieAtDaybreak()
	{
		StartGame();
		Raid(3);
		// A starting number of 3 gives four knights on the first night.
		Assert.Equal(4, Knights.Length);
		Assert.All(Knights, knight => Assert.True(Vector2.Distance(Position(knight), new Vector2(12, 1)) < 0.5f));
		Assert.All(Knights, knight => Assert.Contains(knight.GetComponent<PlagueKnightAI>().target.tag, new[] { "Building", "PlayerCharacter" }));
		Wait(2);
		Assert.All(Knights, knight => Assert.True(Position(knight).x < 10));
		EndPhase();
		Assert.Empty(Knights);
		// At daybreak every knight is replaced by a skeleton, and the skeletons are gone 31
		// seconds later.
		Assert.Equal(4, KnightSkeletons);
		Wait(31);
		Assert.Equal(0, KnightSkeletons);

		// The second night uses the spawner's own settings, and its wave grows by one knight.
		EndPhase();
		Wait(0.2f);
		Assert.Equal(5, Knights.Length);
	}

	[Fact]
	public void KnightsLeaveTheSiloForLast()
	{
		StartGame();
		// Wrecks every building but the silo so that only characters and the silo remain as
		// targets.
		foreach (BuildingStatus building in Object.FindObjectsOfType(typeof(BuildingStatus)))
			if (building.name != "Villager_Silo")
				building.TakeDamage(1000);
		Wait(0.1f);
		Raid(0);
		// Single throws unless Raid(0) produced exactly one knight.
		PlagueKnightAI knight = Knights.Single().GetComponent<PlagueKnightAI>();
		Assert.Equal("PlayerCharacter", knight.target.tag);
		foreach (GameObject character in Tagged("PlayerCharacter"))
			Status(character).KillCharacter();
		Wait(0.1f);
		// Once no character is left, the silo becomes the target.
		Assert.Equal("Villager_Silo", knight.target.name);
	}

	[Fact]
	public void KnightsAndCharactersInContactHitEachOtherEveryTwoSeconds()
	{
		// The seed is fixed so that the run is repeatable.
		StartGame(seed: 2);
		Raid(0);
		GameObject knight = Knights.Single();
		// A knight that has stopped moving is in contact with its target.
		Assert.True(WaitUntil(() => !knight.GetComponent<PlagueKnightAI>().isMoving));
		BuildingStatus house = knight.GetComponent<InflictDamage>().GetBuildingStatus();
		Assert.Equal(10, NextHit(() => house.health));
		float hitAt = Time.time;
		Assert.Equal(10, NextHit(() => house.health));
		// Compares to one decimal place, so the second hit must land about two seconds after the
		// first.
		Assert.Equal(2, Time.time - hitAt, 1);

		GameObject villager = Villagers.OrderBy(v => Vector2.Distance(Position(v), Position(knight))).First();
		// Tapping the villager and then the knight orders the villager to attack.
		Tap(Position(villager));
		Tap(Position(knight));
		CharacterStatus knightStatus = Status(knight), villagerStatus = Status(villager);
		Assert.True(WaitUntil(() => villager.GetComponent<InflictDamage>().GetEnemyStatus() == knightStatus));
		float houseHealth = house.health;
		Assert.Equal(10, NextHit(() => villagerStatus.health));
		Assert.Equal(10, NextHit(() => knightStatus.health));
		// While the knight fights the villager, the house takes no damage.
		Assert.Equal(houseHealth, house.health);

		Walk(Paladin, Position(knight).x - 2.2f, Position(knight).y);
		// Standing 2.2 units left of the knight, the Paladin hits it for 20.
		Assert.Equal(20, NextHit(() => knightStatus.health));
		Assert.True(WaitUntil(() => knight == null));
		Assert.Equal(1, KnightSkeletons);
		float villagerHealth = villagerStatus.health;
		Wait(3);
		// After the knight dies, the villager takes no more damage.
		Assert.Equal(villagerHealth, villagerStatus.health);
		Wait(30);
		Assert.Equal(0, KnightSkeletons);
	}
}
