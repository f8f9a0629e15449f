/*
 * Checks mission flow: markers that light in turn as the player reaches them or their targets are
 * destroyed, the victory and defeat screens, the fourth mission's clock, and scripts that follow
 * the player or face the mission camera. Mission builds the parts a mission scene holds, Marker
 * makes a tagged marker with a light, Lit reads whether that light is on, and Reach parks the
 * player beside a marker for two frames. Each test starts with Scene.New, so saved settings and
 * shared state begin empty.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests
{
	/// <summary>
	/// A mission's standing parts: the player (hull full, as the ship starts), the mission camera,
	/// the sound control, and the "Victtory Controller" with its hidden screens and the HUD it turns off.
	/// </summary>
	static VictoryController Mission()
	{
		Scene.Player();
		playerHullShieldEnergy.HullHealth = 100;
		// Tagged MissionCam; the tests find it by that tag to check that markers face it.
		Scene.Make("Mission Camera", null, 0, 50, 0, "MissionCam");
		Scene.Sound();
		var victory = Scene.Make("Victtory Controller").AddComponent<VictoryController>();
		(victory.VictoryScreen, victory.DefeatScreen) = (Scene.Make("Victory Screen"), Scene.Make("Defeat Screen"));
		// Both screens start hidden so the tests can tell which one the controller showed.
		victory.VictoryScreen.SetActive(false);
		victory.DefeatScreen.SetActive(false);
		victory.DisableOnCondition = new[] { Scene.Make("HUD") };
		return victory;
	}

	/// <summary>A mission marker, tagged "Objective" and named as the victory controller counts it, with its light.</summary>
	static T Marker<T>(float x, float z, string name = "MissionObjective") where T : Component, new()
	{
		GameObject marker = Scene.Make(name, null, x, 0, z, "Objective");
		Scene.Make("Light", marker).AddComponent<MeshRenderer>();
		return marker.AddComponent<T>();
	}

	static bool Lit(Component marker) { return marker.GetComponentInChildren<MeshRenderer>().enabled; }

	static void Reach(Component marker)
	{
		// Five units along z from the marker; two frames there complete a reach objective, but
		// only while that marker is the current one.
		GameObject.Find("Player").transform.position = marker.transform.position + new Vector3(0, 0, 5);
		Engine.Frame(2);
	}

	[Fact]
	public void ReachingOrDestroyingEachMarkerLightsTheNextAndTheLastBringsVictory()
	{
		Scene.New();
		VictoryController victory = Mission();
		MissionObjective first = Marker<MissionObjective>(0, 100), second = Marker<MissionObjective>(100, 100), third = Marker<MissionObjective>(100, -100);
		(first.currentObjective, first.nextObjective, second.nextObjective) = (true, second.gameObject, third.gameObject);
		(first.camoGon, first.camo) = (true, Scene.Make("Camouflage", null, 0, 0, 100));
		(second.destroyObjective, second.objectToDestroy) = (true, Scene.Make("Beacon", null, 120, 0, 130));
		(third.destroyObjective, third.isSpawnedTarget, third.spawnAtStart, third.warpPrefab, third.spawnLocation) = (true, true, Scene.Prefab("Ambush"), Scene.Prefab("Warp"), Scene.Make("Ambush Point", null, 150, 0, -150));
		// After two frames only the current marker is lit, every marker faces the mission camera,
		// and the destroy marker has moved onto the object it asks to destroy.
		Engine.Frame(2);
		Assert.Equal(new[] { true, false, false }, new[] { first, second, third }.Select(Lit));
		Assert.False(third.objectiveCompleat);
		GameObject missionCamera = GameObject.FindGameObjectWithTag("MissionCam");
		Assert.All(new[] { first, second, third }, m => Assert.InRange(Vector3.Angle(m.transform.forward, missionCamera.transform.position - m.transform.position), 0, 0.1f));
		Assert.Equal(second.objectToDestroy.transform.position, second.transform.position);

		Reach(first);
		Assert.True(first.objectiveCompleat && second.currentObjective);
		Assert.Equal(new[] { false, true, false }, new[] { first, second, third }.Select(Lit));
		// Thirty frames after the first marker is done its camouflage object is gone, while the
		// ambush waits for its own marker.
		Engine.Frame(30);
		Assert.True(first.camo == null);
		Assert.Equal(0, Scene.Count("Ambush"));

		// Destroying the beacon completes the second marker within three frames; ten frames later
		// the third has spawned one ambush and one warp and moved to the ambush point.
		UnityEngine.Object.Destroy(second.objectToDestroy);
		Engine.Frame(3);
		Assert.True(second.objectiveCompleat && third.currentObjective);
		Engine.Frame(10);
		Assert.Equal((1, 1), (Scene.Count("Ambush"), Scene.Count("Warp")));
		Assert.Equal(new Vector3(150, 0, -150), third.transform.position);
		Assert.False(victory.VictoryScreen.activeSelf);

		// The test never set this target, so it destroys whatever the third marker holds after
		// spawning; victory then shows, the HUD object is switched off and one victory sound
		// plays, with no defeat sound.
		UnityEngine.Object.Destroy(third.objectToDestroy);
		Engine.Frame(10);
		Assert.True(victory.VictoryScreen.activeSelf);
		Assert.False(victory.DisableOnCondition[0].activeSelf);
		Assert.Equal((1, 0), (Scene.Count("Victory"), Scene.Count("Defeat")));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheFinalMarkerLightsOnlyWhenAllBeforeItAreCompleteAndEndsWithItsTarget()
	{
		Scene.New();
		VictoryController victory = Mission();
		MissionObjective first = Marker<MissionObjective>(0, 100), second = Marker<MissionObjective>(100, 100);
		(first.currentObjective, first.nextObjective) = (true, second.gameObject);
		// Named MissionObjectiveDREAD and given the markers that must all be complete before it
		// lights.
		var final = Marker<MissionObjectiveFinal>(0, 300, "MissionObjectiveDREAD");
		final.PreviousObjectives = new[] { first.gameObject, second.gameObject };
		(final.destroyObjective, final.objectToDestroy) = (true, Scene.Make("Dreadnaught Hull", null, 20, 0, 320));
		Engine.Frame();
		// Reaching the second marker first does nothing, because it is not yet current.
		Reach(second);
		Assert.False(second.objectiveCompleat);
		Reach(first);
		// With only the first done the final marker stays dark; once the second is done it lights,
		// becomes current and moves onto its target's position.
		Assert.False(final.currentObjective || Lit(final));
		Reach(second);
		Assert.True(final.currentObjective && Lit(final));
		Assert.Equal(new Vector3(20, 0, 320), final.transform.position);
		Assert.False(victory.VictoryScreen.activeSelf);

		UnityEngine.Object.Destroy(final.objectToDestroy);
		Engine.Frame(3);
		Assert.True(final.objectiveCompleat && victory.VictoryScreen.activeSelf);
	}

	[Fact]
	public void LosingTheEscortOrTheHullShowsTheDefeatScreenOnce()
	{
		// Runs the same checks twice, once losing the escorted freighter and once with the hull at
		// 0; both must show the defeat screen, hide the HUD and play exactly one defeat sound.
		foreach (bool escortLost in new[] { true, false })
		{
			Scene.New();
			VictoryController victory = Mission();
			MissionObjective escort = Marker<MissionObjective>(0, 300);
			(escort.currentObjective, escort.escortObjective, escort.escortedThing) = (true, true, Scene.Make("Freighter", null, 0, 0, 200));
			Engine.Frame(5);
			Assert.False(victory.DefeatScreen.activeSelf);
			if (escortLost) UnityEngine.Object.Destroy(escort.escortedThing);
			else playerHullShieldEnergy.HullHealth = 0;
			Engine.Frame(10);
			Assert.True(victory.DefeatScreen.activeSelf);
			Assert.False(victory.VictoryScreen.activeSelf || victory.DisableOnCondition[0].activeSelf);
			Assert.Equal(1, Scene.Count("Defeat"));
		}
	}

	static void RunUntil(Func<bool> condition)
	{
		// Steps one frame at a time until the condition holds, capped at 20000 frames so a
		// condition that never comes true ends in a failing assertion rather than a hang.
		for (int i = 0; i < 20000 && !condition(); i++) Engine.Frame();
	}

	[Fact]
	public void MissionFourClockCountsDownShowsFromTwoMinutesAndWakesItsSpawnsAtTwentySeconds()
	{
		Scene.New("Level4");
		GameObject clock = Scene.Make("Mission 4");
		var timer = clock.AddComponent<Mission4Timer>();
		UILabel label = Scene.Make("Mission 4 Timer", clock).AddComponent<UILabel>();
		timer.SpawnPoints = Scene.Many("Spawn Point", 2);
		foreach (GameObject spawn in timer.SpawnPoints) spawn.SetActive(false);
		Engine.Frame();
		// The clock starts at 4:00 with its label hidden; the label appears only when two minutes
		// remain, about 120 seconds after the level loaded.
		Assert.Equal((4, 0), (timer.minutes, timer.seconds));
		Assert.False(label.gameObject.activeSelf);

		RunUntil(() => label.gameObject.activeSelf);
		Assert.Equal("2:00", label.text);
		Assert.InRange(Time.timeSinceLevelLoad, 119.9f, 121);
		// Both spawn points wake together at 0:20; seconds under ten get a leading zero, and the
		// clock holds at 0:00 instead of going past it.
		RunUntil(() => timer.SpawnPoints[0].activeSelf);
		Assert.Equal("0:20", label.text);
		Assert.True(timer.SpawnPoints[1].activeSelf);
		RunUntil(() => timer.seconds == 9);
		Assert.Equal("0:09", label.text);
		Engine.Frame(600);
		Assert.Equal("0:00", label.text);
	}

	[Fact]
	public void ThePointerStaysWithThePlayerAndMarkersFaceTheMissionCamera()
	{
		Scene.New();
		GameObject player = Scene.Player();
		GameObject missionCamera = Scene.Make("Mission Camera", null, 0, 50, 0, "MissionCam");
		var pointer = Scene.Make("Pointer").AddComponent<MissionPointer>();
		pointer.missionOBJ = Scene.Make("Objective Point", null, 0, 0, 100);
		var sign = Scene.Make("Sign", null, 30, 0, 30).AddComponent<LookAtCammera>();
		player.transform.position = new Vector3(7, 8, 9);
		Engine.Frame();
		// One frame after the player moves, the pointer sits exactly on it and the sign faces the
		// mission camera.
		Assert.Equal(new Vector3(7, 8, 9), pointer.transform.position);
		Assert.InRange(Vector3.Angle(sign.transform.forward, missionCamera.transform.position - sign.transform.position), 0, 0.1f);
	}
}
