/*
 * Tests of the player's hull and shield script and of the enemy shots that hit the player. Hull
 * builds the player with its hull script and wires in its three fires, its shield effect, three
 * burst prefabs and the ship explosion. The tests then set or damage the script's static health,
 * shield and shake values and run frames. They check the fires' emission, the number of bursts and
 * explosions in the scene, and how much shield is left after each shot. Because those values are
 * static, they are read and set through the type rather than through the component Hull returns.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DamageTests
{
	/// <summary>The player's ship with its hull and shield: three fires, the shield effect, the bursts and the ship explosion.</summary>
	static playerHullShieldEnergy Hull()
	{
		GameObject player = Scene.Player();
		var hull = player.AddComponent<playerHullShieldEnergy>();
		(hull.fire1, hull.fire2, hull.fire3, hull.EnergyShield) = (Scene.Particles("Fire 1", player), Scene.Particles("Fire 2", player), Scene.Particles("Fire 3", player), Scene.Particles("Shield", player));
		(hull.burst1Prefab, hull.burst2Prefab, hull.burst3Prefab) = (Scene.Prefab("Burst 1"), Scene.Prefab("Burst 2"), Scene.Prefab("Burst 3"));
		hull.shipSplosion = Scene.Prefab("Ship Explosion");
		return hull;
	}

	/// <summary>
	/// Gives one flag per fire, fire1 to fire3 in order, each true while that fire emits, for
	/// comparison with the expected burn stage.
	/// </summary>
	static bool[] Fires(playerHullShieldEnergy hull)
	{
		return new[] { hull.fire1, hull.fire2, hull.fire3 }.Select(f => f.enableEmission).ToArray();
	}

	[Fact]
	public void DamageTakesTheShieldFirstTheHullBurnsInStepsAndAtZeroTheShipExplodes()
	{
		Scene.New();
		playerHullShieldEnergy hull = Hull();
		Engine.Frame();
		// The assert shows the shield starts full: 30 damage comes off the shield alone, 100 down
		// to 70, and the hull keeps its 100.
		playerHullShieldEnergy.Damage(30);
		Assert.Equal((100f, 70f, 1.5f), (playerHullShieldEnergy.HullHealth, playerHullShieldEnergy.ShieldHealth, playerHullShieldEnergy.CameraShake));
		// 80 damage against a shield of 70: the shield takes 70 and falls to 0, and the other 10
		// come off the hull, 100 down to 90.
		playerHullShieldEnergy.Damage(80);
		Assert.Equal((90f, 0f, 8f), (playerHullShieldEnergy.HullHealth, playerHullShieldEnergy.ShieldHealth, playerHullShieldEnergy.CameraShake));
		// Sixty frames later the shield has regrown to 1 (checked to three places), yet the shield
		// effect still does not emit.
		Engine.Frame(60);
		Assert.Equal(1f, playerHullShieldEnergy.ShieldHealth, 3);
		Assert.False(hull.EnergyShield.enableEmission);

		// Each stage sets the hull straight to a level and runs five frames. At 70 the first fire
		// burns and one Burst 1 exists, at 45 two fires burn with one Burst 2, and at 20 all three
		// burn with one Burst 3. A count of 1 after five frames means a burst is made once per
		// stage, not once per frame.
		foreach ((float health, bool[] fires, string burst) in new[] { (70f, new[] { true, false, false }, "Burst 1"), (45f, new[] { true, true, false }, "Burst 2"), (20f, new[] { true, true, true }, "Burst 3") })
		{
			playerHullShieldEnergy.HullHealth = health;
			Engine.Frame(5);
			Assert.Equal(fires, Fires(hull));
			Assert.Equal(1, Scene.Count(burst));
		}

		// With the hull at 20 and the shield only partly regrown, 50 damage ends the ship. After
		// one frame no Player is found and one Ship Explosion stands. The object ALGO carries an
		// AudioListener, and the HUD's move speed is 0.
		playerHullShieldEnergy.Damage(50);
		Engine.Frame();
		Assert.Null(GameObject.Find("Player"));
		Assert.Equal(1, Scene.Count("Ship Explosion"));
		Assert.NotNull(GameObject.Find("ALGO").GetComponent<AudioListener>());
		Assert.Equal(0f, EclipseHUD.MoveSpeed);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void AHitTheShieldJustCoversCostsNoHullAndHealingReplaysTheBursts()
	{
		Scene.New();
		playerHullShieldEnergy hull = Hull();
		Engine.Frame();
		// The shield is set to exactly 70, so a hit of 70 empties it with nothing left over for
		// the hull, which stays at 100.
		playerHullShieldEnergy.ShieldHealth = 70;
		playerHullShieldEnergy.Damage(70);
		Assert.Equal((100f, 0f, 3.5f), (playerHullShieldEnergy.HullHealth, playerHullShieldEnergy.ShieldHealth, playerHullShieldEnergy.CameraShake));

		// Dropping the hull to 60 crosses the first stage and makes one Burst 1. Healing to 90
		// puts every fire out, and dropping to 60 again makes a second Burst 1, so two stand at
		// once.
		playerHullShieldEnergy.HullHealth = 60;
		Engine.Frame();
		playerHullShieldEnergy.HullHealth = 90;
		Engine.Frame();
		Assert.Equal(new[] { false, false, false }, Fires(hull));
		playerHullShieldEnergy.HullHealth = 60;
		Engine.Frame();
		Assert.Equal(2, Scene.Count("Burst 1"));
	}

	/// <summary>
	/// Fires a shot with its script from inside the ship of that name toward the player at the
	/// origin, and checks the damage it deals there.
	/// </summary>
	static void Expect<T>(string ship, float speed, float damage, System.Action<T> setup = null) where T : Component, new()
	{
		// The firer is a solid at the shot's own start point, 10 units up +z from the player at
		// the origin, so the shot begins inside the ship that fires it.
		GameObject firer = Scene.Solid(ship, 0, 0, 10);
		GameObject shot = Scene.Make("Enemy Shot", null, 0, 0, 10);
		shot.transform.rotation = Quaternion.LookRotation(Vector3.back);
		// At speed 0 the shot has no velocity of its own. It still gets a rigidbody, which
		// Physics.Step needs on at least one side of a pair for a touch to count.
		shot.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, -speed);
		shot.AddComponent<Collider>().radius = 0.25f;
		T script = shot.AddComponent<T>();
		setup?.Invoke(script);
		float shield = playerHullShieldEnergy.ShieldHealth;
		// Runs until the shot is destroyed (a destroyed object tests false), or for 300 frames at
		// most. The shield must then be down by exactly this shot's damage.
		for (int i = 0; i < 300 && shot; i++) Engine.Frame();
		Assert.Equal(shield - damage, playerHullShieldEnergy.ShieldHealth);
		// Destroy only takes effect at the end of a frame, so one more frame removes the firer
		// before the next call builds a ship, which may have the same name.
		Object.Destroy(firer);
		Engine.Frame();
	}

	[Fact]
	public void EachEnemyShotPassesThroughItsShipAndDealsItsDamageToThePlayer()
	{
		Scene.New();
		Scene.Player();
		// A shield of 100 covers all five shots, 10 + 10 + 4 + 1 + 6 = 31, so every hit lands on
		// the shield and the hull must still be 100 at the end.
		playerHullShieldEnergy.HullHealth = playerHullShieldEnergy.ShieldHealth = 100;
		Expect<enemy_BattleshipBullet>("Battleship", 20, 10);
		Expect<enemy_DreadnaughtBullet>("Dreadnaught", 20, 10);
		// The fighter bullet is told which fighter fired it before it flies.
		Expect<enemy_FighterBullet>("Fighter 7", 20, 4, shot => shot.Owner = GameObject.Find("Fighter 7"));
		Expect<enemy_CorvetteLaser>("Corvette", 0, 1);
		// The missile gets a trail prefab that carries a particle system.
		Expect<enemy_CorvetteMissile>("Corvette", 0, 6, shot => shot.trailPrefab = Scene.Prefab("Trail").AddComponent<ParticleSystem>());
		Assert.Equal(100f, playerHullShieldEnergy.HullHealth);
		Assert.Empty(Engine.errors);
	}
}
