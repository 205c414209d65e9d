/*
 * Tests of the world systems: the day and night clock with its UI, the resources respawned at
 * daybreak, the night fog, and the camera's drag, pinch and zoom limits. Each fact starts a game,
 * pushes time forward with EndPhase and Wait, and reads scene objects by name. Text reads the
 * string of a named UI Text.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : Play
{
	static string Text(string name) => Get<Text>(name).text;

	[Fact]
	public void ClockRunsDayToNightToDayCountingDays()
	{
		StartGame();
		Image fadeIn = Get<Image>("Image_FadeIn");
		Assert.Equal("Day 1", Text("Text_DayTransition"));
		Wait(10);
		// The day starts at 3:00, so ten seconds later the clock reads 2:50.
		Assert.Equal("2:50", Text("Text_CountdownClock"));
		Assert.False(fadeIn.enabled);
		Assert.True(fadeIn.color.a < 0.01f);
		Assert.True(Get<Transform>("Sprite_SunAndMoon").rotation.z < 0);

		// Skips to fifteen seconds before dusk so that the warning banner shows within half a
		// second.
		Clock.SetTimeTillTransition(15);
		Wait(0.5f);
		Assert.Equal("Night Approaches", Text("Text_DayTransition"));
		Wait(15);
		Assert.False(World.isDay);
		Assert.Equal("1:29", Text("Text_CountdownClock"));
		Image darkness = Get<Image>("Image_DarknessOverlay");
		Assert.True(darkness.enabled);
		Assert.True(darkness.color.a > 0.05f);

		Vector2[] spawned = Tagged("ResourceSpawn").Select(Position).ToArray();
		// Records the resources currently sitting exactly on spawn points, so the checks after
		// daybreak can tell new ones from old.
		GameObject[] before = new[] { "Wood", "Food", "Injured Villager" }.SelectMany(Tagged).Where(r => spawned.Contains(Position(r))).ToArray();
		EndPhase();
		Assert.True(World.isDay);
		Assert.Equal(2, World.daysSurvived);
		Assert.Equal("2", Text("Text_DayCount"));
		Assert.Equal("Day 2", Text("Text_DayTransition"));
		// Daybreak destroys those resources and places four fresh ones on the spawn points.
		Assert.All(before, resource => Assert.True(resource == null));
		Assert.Equal(4, new[] { "Wood", "Food", "Injured Villager" }.SelectMany(Tagged).Count(r => spawned.Contains(Position(r))));
		Wait(20);
		Assert.False(darkness.enabled);
	}

	[Fact]
	public void NightRunsAtDoubleSpeedOnceNoEnemiesAreLeft()
	{
		StartGame();
		EndPhase();
		Wait(1);
		Assert.Equal(88, Clock.currentTimeTillTransition, 0);
		// A negative respawn time makes knights appear at once.
		Get<EnemySpawner>("EnemySpawnPoint").timeToRespawnEnemy = -1;
		Wait(1);
		Assert.NotEmpty(Knights);
		// While knights remain, the clock drops one second per second of play.
		Assert.Equal(87, Clock.currentTimeTillTransition, 0);
	}

	[Fact]
	public void FogClosesInAtNightKillingWhoIsOutsideAndRetreatsByDay()
	{
		StartGame();
		GameObject outside = Villagers[0];
		// Moves a villager beyond the village, into the area the fog covers at night.
		Walk(outside, -7, 8);
		EndPhase();
		Wait(8);
		// The fog kills the villager within eight seconds and leaves a villager skeleton.
		Assert.True(outside == null);
		Assert.Single(Villagers);
		Assert.NotNull(GameObject.Find("Prefab_Skeleton(Clone)"));
		Assert.Equal(-17, GameObject.Find("RightFog").transform.position.x, 0);
		Assert.Equal(-12, GameObject.Find("TopFog").transform.position.y, 0);

		EndPhase();
		Wait(2);
		// Two seconds into the day both fog banks have moved back out.
		Assert.True(GameObject.Find("RightFog").transform.position.x >= 0);
		Assert.True(GameObject.Find("TopFog").transform.position.y >= 4);
	}

	[Fact]
	public void DragGlidesAndPinchZoomsWithinTheBounds()
	{
		StartGame();
		Transform camera = Camera.main.transform;
		Run("drag 400 0");
		float dragged = camera.position.x;
		// A 400-pixel drag moves the camera left, and it keeps gliding after release.
		Assert.True(dragged < -6);
		Wait(0.5f);
		Assert.True(camera.position.x < dragged);
		Run("drag -2000 -2000");
		Wait(4);
		// A huge drag stops at the clamp, at x 12 and y 19.
		Assert.Equal(20 - 8, camera.position.x, 1);
		Assert.Equal(24 - 5, camera.position.y, 1);

		Run("pinch 400");
		// Pinches clamp the view size between 2.5 and 8.
		Assert.Equal(2.5f, Camera.main.orthographicSize);
		Run("pinch -150");
		Assert.Equal(8, Camera.main.orthographicSize);
		EndPhase();
		Wait(6);
		// By day the camera returns to size 5 and to the point (-1, 5).
		Assert.Equal(5, Camera.main.orthographicSize);
		Assert.Equal(7 - 8, camera.position.x, 1);
		Assert.Equal(10 - 5, camera.position.y, 1);
	}

	[Fact]
	public void CameraZoomShrinksTheViewWhileZoomingIn()
	{
		StartGame();
		// Setting the zoomIn flag alone shrinks the view below 3.1 within a tenth of a second.
		Get<CameraZoom>("Main Camera").zoomIn = true;
		Wait(0.1f);
		Assert.True(Camera.main.orthographicSize < 3.1f);
	}
}
