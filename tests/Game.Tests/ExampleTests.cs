/*
 * Drives a mission scene end to end: clicking an asteroid locks the left spawn's weapon onto it,
 * then frames run until hits destroy it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ExampleTests
{
	[Fact]
	public void TheRailGunLocksOnTheClickedAsteroidAndShootsItDown()
	{
		Scene.New();
		asteroid_AI asteroid = MissionScene.Build();
		Engine.Frame();
		MissionScene.Click(asteroid.gameObject);
		Assert.Same(asteroid.collider, GameObject.Find("Spawn_L1").GetComponent<NewWeaponFire>().LockOn);

		var healths = new List<float>();
		for (int frame = 0; frame < 3000 && asteroid; frame++)
		{
			Engine.Frame();
			// Only changes are recorded, measured against 60 at first, so fifteen hits of 4 give
			// the expected list.
			if (asteroid.Health != (healths.Count > 0 ? healths[^1] : 60)) healths.Add(asteroid.Health);
		}
		Assert.Equal(new float[] { 56, 52, 48, 44, 40, 36, 32, 28, 24, 20, 16, 12, 8, 4, 0 }, healths);
		Assert.True(asteroid == null);
		Assert.Empty(Engine.errors);
	}
}
