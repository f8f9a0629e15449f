/*
 * Tests of the enemy ships and hazards: battleship, corvette, fighter, dreadnaught, freighter,
 * turret, hunter spawner, asteroids and sun. Each test builds a fresh scene with the Scene
 * helpers, placing the player near or far to call up the behaviour under test. It runs frames and
 * lands tagged hits with Scene.Hit. It then checks the ship's state, health, heading, engine
 * emission, or the number of tagged shots and explosions in the scene. Many tests end by asserting
 * that Engine.errors is empty, so a script error in any frame fails them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	/// <summary>
	/// Gives the degrees between where the ship points and the line to the target; a fall in this
	/// angle over frames shows the ship turning toward the target.
	/// </summary>
	static float AngleTo(Component ship, GameObject target)
	{
		return Vector3.Angle(ship.transform.forward, target.transform.position - ship.transform.position);
	}

	[Fact]
	public void ABattleshipPatrolsItsNodesInTurnUntilHitThenChargesThePlayer()
	{
		Scene.New();
		GameObject player = Scene.Player(0, 0, -200);
		battleship_AI ship = Scene.Battleship(0, 0, 0);
		// setPath makes the ship take its nodes in turn. Node 1 sits on the ship and Node 2 at x
		// 100, so after 300 frames the ship is still patrolling with its yaw between 30 and 90
		// degrees, turned toward Node 2.
		ship.setPath = true;
		Scene.Fill(ship, "pathN", Scene.Make("Node 1"), Scene.Make("Node 2", null, 100, 0, 0), Scene.Make("Node 3", null, -100, 0, 0),
			Scene.Make("Node 4", null, -100, 0, 0), Scene.Make("Node 5", null, -100, 0, 0), Scene.Make("Node 6", null, -100, 0, 0));
		Engine.Frame(300);
		Assert.Equal("Patroling", ship.EnemyState);
		Assert.InRange(ship.transform.eulerAngles.y, 30, 90);
		Assert.True(ship.FirePoint12.activeSelf);

		// One railgun hit turns the ship aggressive and takes 4 off a start of 200. The 200 start
		// shows in ShipsFindThePlayersDamageTableByItsTag, where a 10-damage hit leaves 190.
		Scene.Hit(ship.gameObject, "Bullet");
		Assert.Equal(("Aggro", 196f), (ship.EnemyState, ship.Health));
		float angle = AngleTo(ship, player);
		Engine.Frame(300);
		Assert.Equal("Aggro", ship.EnemyState);
		// While charging, the ship moves at 2.8 and cuts its angle to the player by more than 20
		// degrees over 300 frames.
		Assert.Equal(2.8f, ship.moveSpeed, 3);
		Assert.True(AngleTo(ship, player) < angle - 20);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ABattleshipPicksNodesAtRandomTurnsAggressiveWithinFortyFiveAndCirclesItsLockPoint()
	{
		Scene.New();
		GameObject player = Scene.Player(0, 0, -200);
		battleship_AI ship = Scene.Battleship(0, 0, 0);
		// Without setPath the nodes are picked at random: sixty frames must show at least four
		// different indexes, all from 1 to 6.
		Scene.Fill(ship, "pathN", Scene.Many("Node", 6));
		var picked = new HashSet<int>();
		for (int i = 0; i < 60; i++)
		{
			Engine.Frame();
			picked.Add(ship.pathN);
		}
		Assert.True(picked.Count >= 4 && picked.All(n => n >= 1 && n <= 6));

		// A lock point tagged EnemyLock stands at x 60. Putting the player 40 units from the ship
		// turns the ship aggressive and lights its jet after a single frame.
		GameObject lockPoint = Scene.Make("Lock Point", null, 60, 0, 0, "EnemyLock");
		player.transform.position = new Vector3(0, 0, 40);
		Engine.Frame();
		Assert.Equal("Aggro", ship.EnemyState);
		Assert.True(ship.EngenEmmiterJet.enableEmission);
		float angle = AngleTo(ship, lockPoint);
		Engine.Frame(120);
		Assert.True(AngleTo(ship, lockPoint) < angle - 20);

		// EMP keeps both fire points off while it is set; clearing it brings them back after one
		// frame.
		ship.EMP = true;
		Engine.Frame();
		Assert.False(ship.FirePoint1.activeSelf || ship.FirePoint12.activeSelf);
		ship.EMP = false;
		Engine.Frame();
		Assert.True(ship.FirePoint1.activeSelf && ship.FirePoint12.activeSelf);
	}

	[Fact]
	public void EachShipTakesTheDamageTableAndExplodesAtZero()
	{
		Scene.New();
		weaponDamageDatabase table = Scene.Player(0, 0, -500).GetComponent<weaponDamageDatabase>();
		(table.railgunDamage, table.missileDamage, table.laserDamage, table.megaDamage) = (10, 7, 3, 50);
		battleship_AI battleship = Scene.Battleship(0, 0, 0);
		corvette_AI corvette = Scene.Corvette(0, 100, 0);
		fighter_AI fighter = Scene.Fighter(0, -100, 0);
		GameObject explosion = Scene.Prefab("Ship Explosion");
		(battleship.explosion, corvette.explosion, fighter.explosion) = (explosion, explosion, explosion);
		Engine.Frame();

		foreach (GameObject ship in new[] { battleship.gameObject, corvette.gameObject })
		{
			// A railgun, missile and laser hit cost 10 + 7 + 3 = 20 in all: the battleship goes
			// from 200 to 180 and the corvette from 100 to 80.
			foreach (string tag in new[] { "Bullet", "Missile", "Laser" }) Scene.Hit(ship, tag);
		}
		// A hit tagged Bullet from a shot named Enemy Battleship Bullet still leaves the
		// battleship at 180.
		Scene.Hit(battleship.gameObject, "Bullet", "Enemy Battleship Bullet");
		// The laser's 3 leaves the fighter at 1, so a fighter starts with 4.
		Scene.Hit(fighter.gameObject, "Laser");
		Assert.Equal((180f, 80f, 1f), (battleship.Health, corvette.Health, fighter.Health));

		// Four megas take 200 off the battleship's 180, two take 100 off the corvette's 80, and a
		// missile's 7 covers the fighter's 1. After one frame all three are gone, each leaving one
		// explosion.
		for (int i = 0; i < 4; i++) Scene.Hit(battleship.gameObject, "Mega");
		Scene.Hit(corvette.gameObject, "Mega");
		Scene.Hit(corvette.gameObject, "Mega");
		Scene.Hit(fighter.gameObject, "Missile");
		Engine.Frame();
		Assert.True(battleship == null && corvette == null && fighter == null);
		Assert.Equal(3, Scene.Count("Ship Explosion"));
	}

	[Fact]
	public void ACorvetteApproachesHoldsBacksOffAndPassesByAsThePlayerNears()
	{
		Scene.New();
		GameObject player = Scene.Player(0, 0, 120);
		corvette_AI corvette = Scene.Corvette(0, 0, 0);
		Engine.Frame();
		// Each row places the player that far up +z and runs one frame. At 120 both forward
		// engines fire and z rises as the corvette closes. At 90 no engine fires and it holds. At
		// 65 both reverse engines fire and z falls as it backs off. At 40 the forward engines fire
		// again and it moves on.
		foreach ((float distance, bool forward, bool reverse, float sign) in new[] { (120f, true, false, 1f), (90f, false, false, 0f), (65f, false, true, -1f), (40f, true, false, 1f) })
		{
			player.transform.position = corvette.transform.position + new Vector3(0, 0, distance);
			float z = corvette.transform.position.z;
			Engine.Frame();
			Assert.Equal((forward, forward, reverse, reverse), (corvette.engen1.enableEmission, corvette.engen2.enableEmission, corvette.engenR1.enableEmission, corvette.engenR2.enableEmission));
			Assert.Equal(sign, System.Math.Sign(corvette.transform.position.z - z));
		}

		// With the player 40 units behind the corvette on -z, sixty frames must turn the corvette
		// to within 20 degrees of the player.
		corvette.transform.position = new Vector3(100, 0, 0);
		player.transform.position = new Vector3(100, 0, -40);
		Engine.Frame(60);
		Assert.InRange(AngleTo(corvette, player), 0, 20);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ShipsFindThePlayersDamageTableByItsTag()
	{
		Scene.New();
		GameObject player = Scene.Player(0, 0, -500);
		// Once renamed, the player cannot be found by the name Player. A 10-damage railgun hit
		// still costs each ship 10, 200 to 190 and 100 to 90, so the table is reached through the
		// tag.
		player.name = "Player Ship";
		player.GetComponent<weaponDamageDatabase>().railgunDamage = 10;
		battleship_AI battleship = Scene.Battleship(0, 0, 0);
		corvette_AI corvette = Scene.Corvette(0, 100, 0);
		Engine.Frame();
		Scene.Hit(battleship.gameObject, "Bullet");
		Scene.Hit(corvette.gameObject, "Bullet");
		Assert.Equal((190f, 90f), (battleship.Health, corvette.Health));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ShipsThatStartWithoutAPlayerSetUpTheirEnginesAndWait()
	{
		Scene.New();
		battleship_AI battleship = Scene.Battleship(0, 0, 0);
		corvette_AI corvette = Scene.Corvette(0, 100, 0);
		Scene.Fighter(0, -100, 0);
		// With no player in the scene, two frames leave every engine dark, keep the battleship
		// patrolling and raise no error.
		Engine.Frame(2);
		Assert.False(battleship.EngenEmmiterJet.enableEmission || corvette.engen1.enableEmission || corvette.engenR1.enableEmission);
		Assert.Equal("Patroling", battleship.EnemyState);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ABackingCorvetteFiresItsLaserAndCannonOnlyWhileCharged()
	{
		Scene.New();
		GameObject player = Scene.Player(0, 0, 60);
		corvette_AI corvette = Scene.Corvette(0, 0, 0);
		// The frame counts mark the weapon cycle as the asserts see it. There is no laser by frame
		// 355, then one laser and no missile by 365, and one or two missiles by 550. The laser's
		// emission is off by 910, and the laser is gone by 1040.
		Engine.Frame(355);
		Assert.Equal(0, Scene.Count("Corvette Laser"));
		Engine.Frame(10);
		Assert.Equal((1, 0), (Scene.Count("Corvette Laser"), Scene.Count("Corvette Missile")));
		ParticleSystem laser = GameObject.FindGameObjectWithTag("Corvette Laser").GetComponent<ParticleSystem>();
		Engine.Frame(185);
		Assert.InRange(Scene.Count("Corvette Missile"), 1, 2);
		Engine.Frame(360);
		Assert.False(laser.enableEmission);
		Engine.Frame(130);
		Assert.Equal(0, Scene.Count("Corvette Laser"));
	}

	[Fact]
	public void AFighterCirclesItsLockPointThenDivesFiringBulletsThatSpareIt()
	{
		Scene.New();
		Scene.Player(0, 0, 30);
		fighter_AI fighter = Scene.Fighter(0, 0, 0);
		// There are two FighterLock points: one at (40, 0, 10) near the fighter and one 300 units
		// away. After 60 frames the fighter must be aggressive, within 20 degrees of the near one,
		// and not yet firing.
		GameObject lockPoint = Scene.Make("Lock Point", null, 40, 0, 10, "FighterLock");
		Scene.Make("Far Lock Point", null, -300, 0, 0, "FighterLock");
		GameObject attackPoint = Scene.Make("Attack Point", null, -20, 0, 60, "FighterAttack");
		Engine.Frame(60);
		Assert.Equal("Aggro", fighter.EnemyState);
		Assert.InRange(AngleTo(fighter, lockPoint), 0, 20);
		Assert.Equal(0, Scene.Count("Fighter Bullet"));

		// After 420 more frames the fighter has fired. Every bullet names this fighter as its
		// Owner, and its health is still the 4 it started with, so its own bullets have cost it
		// nothing.
		Engine.Frame(420);
		GameObject[] bullets = GameObject.FindGameObjectsWithTag("Fighter Bullet");
		Assert.NotEmpty(bullets);
		Assert.All(bullets, b => Assert.Same(fighter.gameObject, b.GetComponent<enemy_FighterBullet>().Owner));
		Assert.Equal(4f, fighter.Health);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheDreadnaughtTakesNoDamageUntilItsEightGeneratorsAreDownAndItsShieldFollows()
	{
		Scene.New();
		Scene.Player(0, 0, -200);
		dreadnaught_AI dreadnaught = Scene.Dreadnaught(0, 0, 0);
		// Reads the eight generators by reflection from the dreadnaught script's fields
		// ShieldGenerator1 to ShieldGenerator8.
		GameObject[] generators = Enumerable.Range(1, 8).Select(i => (GameObject)typeof(dreadnaught_AI).GetField("ShieldGenerator" + i).GetValue(dreadnaught)).ToArray();
		GameObject explosion = Scene.Prefab("Generator Explosion");
		foreach (GameObject g in generators) g.GetComponent<ShieldGenerator>().explosion = explosion;
		var bubble = Scene.Make("Bubble Shield").AddComponent<ShieldRotator>();
		bubble.Dreadnaught = dreadnaught.gameObject;
		Engine.Frame();

		// One mega leaves a generator at 15, and a second hit on each destroys the first one,
		// leaving seven standing. While they stand, a mega on the dreadnaught costs nothing, so it
		// stays at 600.
		Scene.Hit(generators[0], "Mega");
		Assert.Equal(15f, generators[0].GetComponent<ShieldGenerator>().Health);
		foreach (GameObject g in generators) Scene.Hit(g, "Mega");
		Scene.Hit(dreadnaught.gameObject, "Mega");
		Assert.Equal(600f, dreadnaught.Health);
		// Second megas on the other seven bring all eight down. The null comparison holds for
		// destroyed objects, and each generator leaves one explosion.
		foreach (GameObject g in generators.Skip(1)) Scene.Hit(g, "Mega");
		Assert.True(generators.All(g => g == null));
		Assert.Equal(8, Scene.Count("Generator Explosion"));
		// With every generator gone, a mega and a laser together take 86 off, 600 down to 514.
		Scene.Hit(dreadnaught.gameObject, "Mega");
		Scene.Hit(dreadnaught.gameObject, "Laser");
		Assert.Equal(514f, dreadnaught.Health);

		// The bubble follows the dreadnaught to its new position, and its yaw reads 360 − 5 × t:
		// it turns backward by 5 degrees per second of level time.
		dreadnaught.transform.position = new Vector3(5, 5, 5);
		Engine.Frame(60);
		Assert.Equal(new Vector3(5, 5, 5), bubble.transform.position);
		Assert.Equal(360 - 5 * Time.timeSinceLevelLoad, bubble.transform.eulerAngles.y, 2);
		// Setting the health straight to 0, with no hit, still removes the dreadnaught within two
		// frames.
		dreadnaught.Health = 0;
		Engine.Frame(2);
		Assert.True(dreadnaught == null);
	}

	[Fact]
	public void AFreighterFollowsItsRouteOnlyWithThePlayerNearAndTakesDamageFromFiredEnemyShots()
	{
		Scene.New();
		GameObject player = Scene.Player(0, 0, 50);
		var freighter = Scene.Solid("Freighter", 0, 0, 0, 2).AddComponent<freighter_AI>();
		freighter.moveSpeed = 4;
		Scene.Fill(freighter, "pathN", Scene.Make("Route 1", null, 0, 0, 100), Scene.Make("Route 2"), Scene.Make("Route 3"), Scene.Make("Route 4"), Scene.Make("Route 5"), Scene.Make("Route 6"));
		Engine.Frame(60);
		// The freighter ends at z 2 after sixty frames with the player at z 50, and it stays at z
		// 2 once the player has moved away to z 100.
		Assert.Equal(2, freighter.transform.position.z, 2);
		player.transform.position = new Vector3(0, 0, 100);
		Engine.Frame(60);
		Assert.Equal(2, freighter.transform.position.z, 2);

		GameObject laser = Scene.Make("Corvette Laser");
		// Four enemy shots, with the laser's collision part made as a child of the laser; each
		// gets a rigidbody and a collider.
		GameObject[] shots = { Scene.Make("Enemy Battleship Bullet"), Scene.Make("Enemy Corvette Missile"), Scene.Make("Enemy Fighter Bullet"), Scene.Make("CorvetteLaserCollision", laser) };
		foreach (GameObject shot in shots)
		{
			shot.AddComponent<Rigidbody>();
			shot.AddComponent<Collider>();
		}
		GameObject[] prefabs = { shots[0], shots[1], shots[2], laser };
		// Registered as prefabs, the shots are copied by Instantiate, which clones the children
		// along with each object and appends (Clone) to the name. Each copy then hits the
		// freighter, and the four together bring it to 44.
		foreach (GameObject prefab in prefabs) Engine.Prefab(prefab);
		foreach (GameObject prefab in prefabs) Scene.Hit(freighter.gameObject, (GameObject)Object.Instantiate(prefab));
		Assert.Equal(44f, freighter.Health);

		// The freighter must raise no error over three frames once the player is gone.
		Object.Destroy(player);
		Engine.Frame(3);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void AnEnemyTurretFiresAtThePlayerOnlyInsideItsConeAndRangeOncePerRateOfFire()
	{
		Scene.New();
		GameObject player = Scene.Player(0, 0, 30);
		GameObject turret = Scene.Make("Enemy Turret");
		turret.AddComponent<EnemyWeaponRange>();
		// The gun is a child of the turret 2 units up +z. It fires from its own transform with a
		// minimum range of 10, and its shot prefab carries a rigidbody so the shot's velocity can
		// be read.
		var gun = Scene.Make("Enemy Gun", turret, 0, 0, 2).AddComponent<EnemyWeaponFire>();
		(gun.SpawnPoint, gun.weaponMinRange) = (gun.transform, 10);
		gun.projectileType1 = Scene.Prefab("Turret Shot");
		gun.projectileType1.AddComponent<Rigidbody>();
		// Two frames give one shot flying within 10 degrees of +z, toward the player at z 30; 125
		// more frames give exactly one more.
		Engine.Frame(2);
		Assert.Equal(1, Scene.Count("Turret Shot"));
		Assert.True(Vector3.Angle(Vector3.forward, GameObject.FindGameObjectWithTag("Turret Shot").rigidbody.velocity) < 10);
		Engine.Frame(125);
		Assert.Equal(2, Scene.Count("Turret Shot"));

		// Three places where the turret must not fire: 8 units out, inside the minimum range; off
		// to the side at (30, 0, 5); and out at 50. 150 frames at each add no shot.
		foreach (Vector3 outside in new[] { new Vector3(0, 0, 8), new Vector3(30, 0, 5), new Vector3(0, 0, 50) })
		{
			player.transform.position = outside;
			Engine.Frame(150);
		}
		Assert.Equal(2, Scene.Count("Turret Shot"));
	}

	[Fact]
	public void AHunterSpawnerSpawnsHuntersWithTheirWarpOnItsTimerUpToItsNumber()
	{
		Scene.New();
		var counted = Scene.Make("Counted Spawner").AddComponent<HunterSpawner>();
		var endless = Scene.Make("Endless Spawner").AddComponent<HunterSpawner>();
		(counted.hunter, counted.warpTrail, counted.timer, counted.isSetNumber, counted.setNumber) = (Scene.Prefab("Counted Hunter"), Scene.Prefab("Warp"), 1, true, 2);
		(endless.hunter, endless.timer) = (Scene.Prefab("Endless Hunter"), 1);
		// With timers of 1, each spawner has made one hunter by frame 61, the counted one along
		// with a warp. By frame 310 the counted spawner has stopped at its set number of 2, with
		// two warps. The endless one, which has no warp, has reached 5.
		Engine.Frame(61);
		Assert.Equal((1, 1, 1), (Scene.Count("Counted Hunter"), Scene.Count("Warp"), Scene.Count("Endless Hunter")));
		Engine.Frame(249);
		Assert.Equal((2, 2, 5), (Scene.Count("Counted Hunter"), Scene.Count("Warp"), Scene.Count("Endless Hunter")));
	}

	[Fact]
	public void AsteroidsTakeARandomSizeAndHeightSpinAndBreakUnderWeaponsAsSunsDo()
	{
		Scene.New();
		Scene.Player(0, 0, -500);
		// Six asteroids stand 10 units apart on x, a super asteroid at z 100 and a sun at z 200.
		// Only the first asteroid, the super asteroid and the sun get the explosion prefab, and
		// the player is far off at z -500.
		asteroid_AI[] rocks = Enumerable.Range(0, 6).Select(i => Scene.Solid("Asteroid", 10 * i, 0, 0).AddComponent<asteroid_AI>()).ToArray();
		var super = Scene.Solid("Super Asteroid", 0, 0, 100).AddComponent<superAsteroid_AI>();
		var sun = Scene.Solid("Sun", 0, 0, 200).AddComponent<sun_AI>();
		GameObject explosion = Scene.Prefab("Rock Explosion");
		(rocks[0].explosion, super.explosion, sun.explosion) = (explosion, explosion, explosion);
		Engine.Frame();
		// After one frame each asteroid has a random scale of 0.7 to 2 and a height of -50 to 49,
		// and not all heights are the same. The super asteroid's y scale is 5 to 10 and its height
		// -5 to 4.
		Assert.All(rocks, r => Assert.InRange(r.transform.localScale.x, 0.7f, 2f));
		Assert.All(rocks, r => Assert.InRange(r.transform.position.y, -50, 49));
		Assert.True(rocks.Select(r => r.transform.position.y).Distinct().Count() > 1);
		Assert.InRange(super.transform.localScale.y, 5, 10);
		Assert.InRange(super.transform.position.y, -5, 4);
		Quaternion[] before = new Component[] { rocks[0], super, sun }.Select(c => c.transform.rotation).ToArray();
		Engine.Frame(60);
		// Zip pairs each body with its earlier rotation, held in Second; after 60 frames every one
		// of them must have turned.
		Assert.All(new Component[] { rocks[0], super, sun }.Zip(before), p => Assert.NotEqual(p.Second.eulerAngles, p.First.transform.rotation.eulerAngles));

		foreach (string tag in new[] { "Bullet", "Missile", "Laser" }) Scene.Hit(rocks[0].gameObject, tag);
		Scene.Hit(super.gameObject, "Mega");
		Scene.Hit(sun.gameObject, "Laser");
		// With the default table, the asteroid is at 52 after a railgun, missile and laser hit,
		// the super asteroid at 115 after a mega, and the sun at 0.5 after a laser.
		Assert.Equal((52f, 115f, 0.5f), (rocks[0].Health, super.Health, sun.Health));
		// One more mega, two more megas and one more laser break all three, and each leaves one
		// Rock Explosion.
		Scene.Hit(rocks[0].gameObject, "Mega");
		Scene.Hit(super.gameObject, "Mega");
		Scene.Hit(super.gameObject, "Mega");
		Scene.Hit(sun.gameObject, "Laser");
		Assert.True(rocks[0] == null && super == null && sun == null);
		Assert.Equal(3, Scene.Count("Rock Explosion"));
	}
}
