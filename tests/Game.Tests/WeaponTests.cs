/*
 * Checks the player's weapons: turret mounts that lock on, aim, change light and HUD colours and
 * fire rail shots, missiles and lasers at their ranges, the target panel and camera, the mega
 * beam, and the key-fired weapon scripts. Armed and OneMount build the ship with mounts, lights
 * and HUD slots under the names the game uses, and the mounts read their weapon codes from saved
 * Lock_ settings. Colour and Picture read which light or picture is showing, and Target makes a
 * standing shield generator whose Health shows the damage taken. Locks come from
 * MissionScene.Click, and shots are counted by the tag each prefab takes from its own name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests
{
	/// <summary>
	/// The armed ship: mounts L1 to L5 along the port side with their arcs to port (-x), R1 to R5
	/// to starboard, M1 and M2 aft, each with its lights; the HUD slots P_01 to Stb_05; the
	/// shared reticle on Spawn_L5; the main camera above the ship.
	/// </summary>
	static GameObject Armed()
	{
		GameObject player = Scene.Player();
		Scene.MainCamera(0, 10, 0);
		// Port mounts sit at x -3 turned by yaw 90, starboard at x 3 by -90; with arcs behind
		// their forward, port arcs face -x and starboard +x. Each side gets HUD slots P_01 to P_05
		// or Stb_01 to Stb_05.
		foreach ((string side, string hud, float x, float yaw) in new[] { ("L", "P_0", -3f, 90f), ("R", "Stb_0", 3f, -90f) })
		{
			for (int i = 1; i <= 5; i++)
			{
				// For i from 1 to 5 the z offset 2i - 6 gives -4, -2, 0, 2, 4 along the side.
				Lights(Scene.Mount(player, side + i, x, 2 * i - 6, yaw));
				HudSlot(hud + i);
			}
		}
		// M1 and M2 sit aft at x -1 and 1, z -3, with yaw 0.
		for (int i = 1; i <= 2; i++) Lights(Scene.Mount(player, "M" + i, 2 * i - 3, -3, 0));
		NewWeaponFire l5 = Gun("L5");
		(l5.Reticle, l5.CameraLook) = (Scene.Make("Reticle"), Camera.main.gameObject);
		return player;
	}

	static NewWeaponFire Gun(string slot) { return GameObject.Find("Spawn_" + slot).GetComponent<NewWeaponFire>(); }

	static void Lights(NewWeaponFire gun)
	{
		// The lights go on the weapon base, two parents up from the spawn that holds the gun,
		// which is where Colour looks for them.
		var lights = Scene.Make("Lights", gun.transform.parent.parent.gameObject).AddComponent<Lighting_System>();
		(lights.BlueLight, lights.GreenLight, lights.RedLight) = (Scene.Make("Blue", lights.gameObject), Scene.Make("Green", lights.gameObject), Scene.Make("Red", lights.gameObject));
	}

	/// <summary>A HUD slot: the weapon pictures, the border with its three colours, and the reload bar.</summary>
	static void HudSlot(string name)
	{
		GameObject slot = Scene.Make(name);
		var pictures = slot.AddComponent<HUDWeaponPic>();
		(pictures.Rail, pictures.Missile, pictures.Laser) = (Scene.Make("Rail", slot), Scene.Make("Missile", slot), Scene.Make("Laser", slot));
		GameObject border = Scene.Make("Border", slot);
		// The border's children are named by colour so Colour can find the active one.
		foreach (string colour in new[] { "Green", "Red", "Blue" }) Scene.Make(colour, border);
		border.AddComponent<WeaponHUDBorderControl>();
		Scene.Make("Reload", slot).AddComponent<UISlider>().gameObject.AddComponent<HUDReloadControl>();
	}

	/// <summary>Which of blue, green and red shows, for the mount's lights and for its HUD border.</summary>
	static string Colour(string slot, string hud = null)
	{
		// Without a HUD name the mount's lights are read, with one that slot's border. Single
		// fails the test unless exactly one colour is on.
		Transform lights = GameObject.Find("Weapon Base " + slot).transform.FindChild("Lights");
		if (hud != null) lights = GameObject.Find(hud).transform.FindChild("Border");
		return new[] { "Blue", "Green", "Red" }.Single(c => lights.FindChild(c).gameObject.activeSelf);
	}

	static string Picture(string hud)
	{
		// The empty name ends the search: when no picture is active First returns it without
		// calling FindChild with it.
		return new[] { "Rail", "Missile", "Laser", "" }.First(p => p == "" || GameObject.Find(hud).transform.FindChild(p).gameObject.activeSelf);
	}

	/// <summary>A targetable shield generator: it stands still and takes damage from the player's damage table.</summary>
	static ShieldGenerator Target(float x, float y, float z, string tag = "Untagged")
	{
		// Untagged by default, so only a lock brings fire on it; the Enemy tag lets mounts pick it
		// up themselves.
		GameObject target = Scene.Solid("ShieldGenerator", x, y, z, 1.5f, tag);
		target.AddComponent<TargetableObject>();
		return target.AddComponent<ShieldGenerator>();
	}

	[Fact]
	public void AClickLocksEveryMountAndTheRailGunInRangeShootsWithItsLightsAndHudShowingIt()
	{
		Scene.New();
		// Weapon codes by slot: 1 rail, 2 missile, 3 laser, and an unset slot reads 0. Lock_B_01
		// arms M1.
		PlayerPrefs.SetInt("Lock_P_01", 1);
		PlayerPrefs.SetInt("Lock_Stb_01", 2);
		PlayerPrefs.SetInt("Lock_Stb_02", 3);
		PlayerPrefs.SetInt("Lock_B_01", 1);
		Armed();
		// L1 at (-3, 0, -4) is 37 from this target, which lies in the port arcs and out of the
		// starboard ones.
		ShieldGenerator target = Target(-40, 0, -4);
		Engine.Frame();
		Assert.Equal(new[] { 1, 0, 2, 3, 1, 0 }, new[] { "L1", "L2", "R1", "R2", "M1", "M2" }.Select(s => Gun(s).WeaponType));
		Assert.Equal(new[] { "Rail", "", "Missile", "Laser" }, new[] { "P_01", "P_02", "Stb_01", "Stb_02" }.Select(Picture));
		Assert.Equal(("Red", "Red"), (Colour("L1"), Colour("L1", "P_01")));

		// One click locks every mount on the target's collider, starboard ones included; L1 and
		// its border turn blue and it fires, while R1 stays red.
		MissionScene.Click(target.gameObject);
		Engine.Frame();
		Assert.All(new[] { "L1", "L5", "R3", "M2" }, s => Assert.Same(target.collider, Gun(s).LockOn));
		Assert.Equal(("Blue", "Blue", "Red"), (Colour("L1"), Colour("L1", "P_01"), Colour("R1", "Stb_01")));
		Assert.True(Gun("L1").firing);
		GameObject reticle = Gun("L5").Reticle;
		// The shared reticle sits halfway between target and camera.
		Assert.Equal(0.5f * (target.transform.position + Camera.main.transform.position), reticle.transform.position);

		UISlider reload = GameObject.Find("P_01").transform.FindChild("Reload").GetComponent<UISlider>();
		// Steps frames while the reload bar keeps rising and stops at its first drop, which marks
		// a shot; the 10-second cap ends the loop if it never drops.
		for (float last = -1; reload.value >= last && Time.timeSinceLevelLoad < 10; Engine.Frame()) last = reload.value;
		Assert.InRange(reload.value, 0, 0.01f);
		Engine.Frame(60);
		// Sixty frames after a shot the bar is about half full.
		Assert.InRange(reload.value, 0.48f, 0.52f);
		Engine.Frame(240);
		// The target loses health in steps of 4, ending between 80 and 92, and L1's turret points
		// at it within two degrees.
		Assert.Equal(0, target.Health % 4);
		Assert.InRange(target.Health, 80, 92);
		Transform turret = GameObject.Find("Turret L1").transform;
		Assert.InRange(Vector3.Angle(turret.forward, target.transform.position - turret.position), 0, 2);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void AClickOnWhatCannotBeTargetedDropsTheLockAndTheTurretReturnsToRest()
	{
		Scene.New();
		PlayerPrefs.SetInt("Lock_P_01", 1);
		Armed();
		ShieldGenerator target = Target(-40, 0, -4);
		GameObject rock = Scene.Solid("Rock", -20, 0, 20);
		Engine.Frame();
		MissionScene.Click(target.gameObject);
		Engine.Frame(60);
		// Clicking the rock, which has no TargetableObject, clears every mount's lock, parks the
		// reticle at 9999 on each axis, and within 120 frames turns L1's turret back to its
		// mount's forward.
		MissionScene.Click(rock);
		Engine.Frame(120);
		Assert.All(new[] { "L1", "R1", "M1" }, s => Assert.Null(Gun(s).LockOn));
		Assert.Equal(new Vector3(9999, 9999, 9999), Gun("L5").Reticle.transform.position);
		Transform turret = GameObject.Find("Turret L1").transform;
		Assert.InRange(Vector3.Angle(turret.forward, turret.parent.forward), 0, 1);

		// An Enemy-tagged target then draws the turret round with no click.
		ShieldGenerator enemy = Target(-30, 0, 10, "Enemy");
		Engine.Frame(60);
		Assert.InRange(Vector3.Angle(turret.forward, enemy.transform.position - turret.position), 0, 2);
	}

	[Fact]
	public void ATurretCountsAsFacingOnlyWithinTwentyDegreesOfTheShipEitherWay()
	{
		Scene.New();
		// Turned 100 degrees, R1's turret no longer counts as facing while M1's still does.
		Armed().transform.rotation = Quaternion.Euler(0, 100, 0);
		Engine.Frame();
		Assert.Equal((false, true), (GameObject.Find("Turret R1").GetComponent<NewWeaponLook>().LogicallyFacing, GameObject.Find("Turret M1").GetComponent<NewWeaponLook>().LogicallyFacing));
	}

	/// <summary>The ship with one mount, L1, armed with that weapon code, and the main camera above.</summary>
	static NewWeaponFire OneMount(int weapon)
	{
		// Saved before the mount is built so it reads this code for slot P_01.
		PlayerPrefs.SetInt("Lock_P_01", weapon);
		GameObject player = Scene.Player();
		Scene.MainCamera(0, 10, 0);
		NewWeaponFire gun = Scene.Mount(player, "L1", -3, -4, 90);
		Lights(gun);
		HudSlot("P_01");
		return gun;
	}

	[Fact]
	public void ALauncherFiresSixHomingMissilesOnlyAtATargetFiftyToAHundredAway()
	{
		Scene.New();
		NewWeaponFire gun = OneMount(2);
		// From L1 at (-3, 0, -4) near is about 42 away and far exactly 70, so only far lies in the
		// fifty-to-a-hundred band.
		ShieldGenerator near = Target(-43, 0, 10), far = Target(-73, 0, -4);
		Engine.Frame();
		MissionScene.Click(near.gameObject);
		Engine.Frame(60);
		// The near lock yields no missile and no firing flag.
		Assert.Equal((0, false), (Scene.Count("Missile"), gun.firing));

		MissionScene.Click(far.gameObject);
		Engine.Frame(25);
		// 25 frames after the far lock two missiles fly; later far has lost 12, near nothing, and
		// every missile is gone.
		Assert.Equal(2, Scene.Count("Missile"));
		Engine.Frame(280);
		Assert.Equal((100f, 88f), (near.Health, far.Health));
		Assert.Equal(0, Scene.Count("Missile"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ASalvoGoesOnWhileItsEnemyIsOutOfRangeAndTakesItUpAgainOnItsReturn()
	{
		Scene.New();
		OneMount(2);
		GameObject player = GameObject.Find("Player");
		// The player's own collider is replaced by one on a child, and the enemy is tagged Enemy
		// so the launcher fires without a click.
		Object.Destroy(player.collider);
		Scene.Make("Player Visible Parts", player).AddComponent<Collider>();
		ShieldGenerator enemy = Target(-73, 0, -4, "Enemy");
		Engine.Frame(3);
		Assert.Equal(1, Scene.Count("Missile"));
		// Moved 197 from L1 for 25 frames, then back: five missiles alive 90 frames on show the
		// salvo kept going and took the enemy up again.
		enemy.transform.position = new Vector3(-200, 0, -4);
		Engine.Frame(25);
		enemy.transform.position = new Vector3(-73, 0, -4);
		Engine.Frame(90);
		Assert.Equal(5, Scene.Count("Missile"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ALaserStreamsShotsWithItsBeamOnWithinThirtyAndStopsBeyond()
	{
		Scene.New();
		// Saved so the laser sound's volume can be checked against it once the beam is on.
		PlayerPrefs.SetFloat("SFXVolume", 0.7f);
		NewWeaponFire gun = OneMount(3);
		ShieldGenerator target = Target(-23, 0, -4);
		Engine.Frame();
		ParticleSystem beam = GameObject.Find("Laser Beam(Clone)").GetComponent<ParticleSystem>();
		// Before a lock the beam clone emits nothing and its sound is silent.
		Assert.Equal((false, 0f), (beam.enableEmission, gun.LaserNoise.GetComponent<AudioSource>().volume));
		MissionScene.Click(target.gameObject);
		Engine.Frame(60);
		Assert.Equal((true, 0.7f), (beam.enableEmission, gun.LaserNoise.GetComponent<AudioSource>().volume));
		Assert.Equal(0, target.Health % 2);
		// The target at 20 away loses health in steps of 2, between 8 and 16 over 60 frames.
		Assert.InRange(target.Health, 84, 92);

		// Forty away, beyond thirty: the first 60 frames let shots already flying land, then
		// health must stay put while beam and sound are off.
		target.transform.position = new Vector3(-43, 0, -4);
		Engine.Frame(60);
		float health = target.Health;
		Engine.Frame(60);
		Assert.Equal(health, target.Health);
		Assert.Equal((false, 0f), (beam.enableEmission, gun.LaserNoise.GetComponent<AudioSource>().volume));
	}

	[Fact]
	public void WithoutALockAMountShootsAnEnemyInItsArcWithGreenLightsAndTurnsBackWhenItLeaves()
	{
		Scene.New();
		OneMount(1);
		ShieldGenerator enemy = Target(-40, 0, -4, "Enemy");
		Engine.Frame(60);
		// With no lock, an Enemy-tagged target in the port arc turns lights and border green,
		// draws the turret round, and one rail hit of 4 leaves 96.
		Assert.Equal(("Green", "Green"), (Colour("L1"), Colour("L1", "P_01")));
		Transform turret = GameObject.Find("Turret L1").transform;
		Assert.InRange(Vector3.Angle(turret.forward, enemy.transform.position - turret.position), 0, 2);
		Assert.Equal(96f, enemy.Health);

		// Moved to starboard, out of L1's arc, the colours go back to red and the turret to rest.
		enemy.transform.position = new Vector3(40, 0, -4);
		Engine.Frame(120);
		Assert.Equal(("Red", "Red"), (Colour("L1"), Colour("L1", "P_01")));
		Assert.InRange(Vector3.Angle(turret.forward, turret.parent.forward), 0, 1);
	}

	[Fact]
	public void TheTargetPanelAndCameraShowTheLockedHuntersBaseNameDistanceAndHealth()
	{
		Scene.New();
		GameObject player = Scene.Player();
		Scene.MainCamera(0, 10, 0);
		Scene.Mount(player, "L5", -3, 4, 90);
		Scene.Make("Target GUI", GameObject.Find("Weapon Base L5")).AddComponent<TargetGUI>();
		var panel = Scene.Make("Target Info").AddComponent<TargetInfoControl>();
		(panel.Name, panel.Distance, panel.Health) = (Scene.Make("Name"), Scene.Make("Distance"), Scene.Make("Health"));
		panel.Name.AddComponent<UILabel>();
		panel.Distance.AddComponent<UILabel>();
		panel.Health.AddComponent<UISlider>();
		Scene.Make("TargetCamSprite");
		Scene.Make("TargetCamSprite2");
		var targetCamera = Scene.Make("Target Camera").AddComponent<TargetCam>();
		targetCamera.gameObject.AddComponent<Camera>();
		var spawner = Scene.Make("Hunter Spawner", null, -70, 0, 4).AddComponent<HunterSpawner>();
		fighter_AI hunter = Scene.Fighter(0, 0, 0, "FighterHunter");
		hunter.moveSpeed = 0;
		hunter.gameObject.AddComponent<TargetableObject>();
		// The stopped fighter becomes the spawner's prefab, so its clone stays where it spawns; a
		// FighterLock-tagged object is placed as in the other fighter test.
		spawner.hunter = Engine.Prefab(hunter.gameObject);
		spawner.timer = 0.5f;
		Scene.Make("Lock Point", null, -40, 0, 20, "FighterLock");
		// Enough frames for the spawner to make FighterHunter(Clone).
		Engine.Frame(31);
		GameObject spawned = GameObject.Find("FighterHunter(Clone)");

		MissionScene.Click(spawned);
		// One laser hit leaves the hunter at half health on the panel's slider.
		Scene.Hit(spawned, "Laser");
		Engine.Frame(60);
		// The name shows without its Hunter and clone suffixes; distance is the whole-unit
		// distance times 0.1 with km appended.
		Assert.Equal("Fighter", panel.Name.GetComponent<UILabel>().text);
		Assert.Equal((long)Vector3.Distance(spawned.transform.position, player.transform.position) * 0.1f + " km", panel.Distance.GetComponent<UILabel>().text);
		Assert.Equal(0.5f, panel.Health.GetComponent<UISlider>().value);
		Assert.True(targetCamera.camera.enabled);
		// Here the target camera's field of view is 6; moved in to (-33, 0, 4) it widens to 30 -
		// 0.4 × 30 = 18.
		Assert.Equal(6f, targetCamera.camera.fieldOfView);
		Assert.InRange(Vector3.Angle(targetCamera.transform.forward, spawned.transform.position - targetCamera.transform.position), 0, 1);

		spawned.transform.position = new Vector3(-33, 0, 4);
		Engine.Frame();
		Assert.Equal(30 - 0.4f * 30, targetCamera.camera.fieldOfView, 3);
		// Clicking the player drops the lock; 250 frames later the panel name is hidden, the
		// camera off, and TargetCamSprite gone.
		MissionScene.Click(GameObject.Find("Player"));
		Engine.Frame(250);
		Assert.False(panel.Name.activeSelf || targetCamera.camera.enabled || GameObject.Find("TargetCamSprite"));
		Assert.Empty(Engine.errors);
	}

	/// <summary>The mega weapon aft, arc behind: its mount with MegaWeaponRange, its turret, and its spawn with the beam.</summary>
	static MegaWeaponFire Mega(GameObject ship)
	{
		// Aft at z -3 with yaw 0, so a target at z -50 lies in its rear arc.
		GameObject mount = Scene.Make("Weapon Base Mega", ship, 0, 0, -3);
		mount.AddComponent<MegaWeaponRange>();
		GameObject turret = Scene.Make("Mega Turret", mount);
		var look = turret.AddComponent<MegaWeaponLook>();
		(look.Turret, look.Ship) = (turret, ship);
		var gun = Scene.Make("Mega Spawn", turret).AddComponent<MegaWeaponFire>();
		gun.SpawnPoint = gun.transform;
		var beam = Scene.Shot<bullet_Mega>("Mega Beam", "Mega", 0.1f);
		beam.trailPrefab = Scene.Prefab("Mega Trail").AddComponent<ParticleSystem>();
		beam.explosion = Scene.Prefab("Mega Explosion");
		gun.Projectile = beam.gameObject;
		return gun;
	}

	[Fact]
	public void SpaceFiresTheChargedMegaBeamAtTheLockedTargetWhichExplodesOnImpact()
	{
		Scene.New();
		GameObject player = Scene.Player();
		Scene.MainCamera(0, 10, 0);
		MegaWeaponFire gun = Mega(player);
		ShieldGenerator target = Target(0, 0, -50);
		Engine.Frame();
		// Space without a lock fires nothing.
		Scene.Hold("space");
		Assert.Equal(0, Scene.Count("Mega"));
		MissionScene.Click(target.gameObject);
		Engine.Frame(60);
		Transform turret = gun.transform.parent;
		Assert.InRange(Vector3.Angle(turret.forward, target.transform.position - turret.position), 0, 2);

		Scene.Hold("space");
		// Locked and charged, one beam spawns and the charge timer resets to 0.
		Assert.Equal((1, 0f), (Scene.Count("Mega"), MegaWeaponFire.MegaTimer));
		Engine.Frame();
		// Taken a frame after launch, once the trail exists, so the test can later see it stop
		// emitting and be destroyed.
		ParticleSystem trail = GameObject.Find("Mega Trail(Clone)").GetComponent<ParticleSystem>();
		Engine.Frame(59);
		// By 60 frames the beam has struck: one explosion, the target at 15, the trail stopped,
		// and the timer at only 60 frames' worth of seconds, too low for the next space to fire.
		Assert.Equal((0, 1, 15f), (Scene.Count("Mega"), Scene.Count("Mega Explosion"), target.Health));
		Assert.False(trail.enableEmission);
		Assert.Equal(60 * Engine.FrameSeconds, MegaWeaponFire.MegaTimer, 3);
		Scene.Hold("space");
		Assert.Equal(0, Scene.Count("Mega"));

		MissionScene.Click(GameObject.Find("Player"));
		// Unlocked, the turret returns to rest; 1800 frames later the trail object is destroyed.
		Engine.Frame(120);
		Assert.InRange(Vector3.Angle(turret.forward, turret.parent.forward), 0, 1);
		Engine.Frame(1800);
		Assert.True(trail == null);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheMegaBeamPullsNearbyThingsInAndDestroysAsteroidsAndFightersItReaches()
	{
		Scene.New();
		GameObject player = Scene.Player();
		Scene.MainCamera(0, 10, 0);
		Mega(player);
		ShieldGenerator target = Target(0, 0, -50);
		var asteroid = Scene.Solid("Asteroid", 0, 0, 0).AddComponent<asteroid_AI>();
		asteroid.explosion = Scene.Prefab("Rock Explosion");
		fighter_AI fighter = Scene.Fighter(-2, 0, -30);
		fighter.moveSpeed = 0;
		Scene.Make("Lock Point", null, -10, 0, -30, "FighterLock");
		GameObject debris = Scene.Make("Debris", null, 12, 0, -25);
		foreach (Component c in new Component[] { asteroid, fighter, debris.transform }) c.gameObject.AddComponent<MegaProximity>();
		Engine.Frame();
		// Moved after the first frame to 2 units beside the beam's line from z -3 to z -50, like
		// the fighter at x -2.
		asteroid.transform.position = new Vector3(2, 0, -20);
		MissionScene.Click(target.gameObject);
		Engine.Frame();
		Scene.Hold("space");
		Engine.Frame(60);
		// Both things 2 units off the line are destroyed, with one rock explosion; the debris 12
		// off is pulled inward below x 11.9 but stays, and the target still drops to 15.
		Assert.True(asteroid == null && fighter == null);
		Assert.Equal(1, Scene.Count("Rock Explosion"));
		Assert.InRange(debris.transform.position.x, 0, 11.9f);
		Assert.Equal(15f, target.Health);
	}

	[Fact]
	public void AKeyFiresItsWeaponWithALevelPushOncePerRateOfFireAndNeverWithoutALock()
	{
		Scene.New();
		Scene.Player();
		Scene.MainCamera(0, 20, 0);
		GameObject target = Scene.Solid("Target", 0, 10, 40);
		GameObject rig = Scene.Make("Weapon Rig", null, 0, 0, 2);
		// Each shot prefab is tagged with its name and gets a body whose velocity the test reads.
		Rigidbody Shot(string name) { GameObject shot = Scene.Prefab(name); return shot.AddComponent<Rigidbody>(); }
		var rail = rig.AddComponent<weaponFire>();
		(rail.SpawnPoint, rail.projectileType1) = (rig.transform, Shot("Left Rail"));
		var laser = rig.AddComponent<weaponFireLaser>();
		(laser.bullet_SpawnPoint_Mid, laser.projectile) = (rig.transform, Shot("Mid Laser"));
		var missile = rig.AddComponent<weaponFireMissile>();
		(missile.bullet_SpawnPoint_Left, missile.projectile) = (rig.transform, Shot("Left Missile"));
		var port = rig.AddComponent<portWeaponFire>();
		(port.bullet_SpawnPoint_Left, port.projectile) = (rig.transform, Shot("Port Shot"));
		var starboard = rig.AddComponent<starboardWeaponFire>();
		(starboard.bullet_SpawnPoint_Right, starboard.projectile) = (rig.transform, Shot("Starboard Shot"));
		var fore = rig.AddComponent<foreWeaponFire>();
		(fore.bullet_SpawnPoint_Mid, fore.projectile) = (rig.transform, Shot("Fore Shot"));
		string[] shots = { "Left Rail", "Mid Laser", "Left Missile", "Port Shot", "Starboard Shot", "Fore Shot" };
		Engine.Frame();
		// Keys 1 to 3 fire nothing before a lock.
		foreach (string key in new[] { "1", "2", "3" }) Scene.Hold(key);
		Assert.All(shots, s => Assert.Equal(0, Scene.Count(s)));

		// After the lock one press of each key spawns one of every shot, so six scripts share
		// three keys.
		MissionScene.Click(target);
		foreach (string key in new[] { "1", "2", "3" }) Scene.Hold(key);
		Assert.All(shots, s => Assert.Equal(1, Scene.Count(s)));
		// The push is scaled by 38 over the distance: rig (0, 0, 2) to target (0, 10, 40) is √1544
		// ≈ 39.3, so level ≈ 0.967 and the rail shot moves about 4.84 along z; the missile starts
		// at rest.
		float level = 38f / Vector3.Distance(target.transform.position, rig.transform.position);
		Assert.Equal(new Vector3(0, 0, 5 * level), GameObject.FindGameObjectWithTag("Left Rail").rigidbody.velocity);
		Assert.Equal(new Vector3(0, 0, 8 * level), GameObject.FindGameObjectWithTag("Mid Laser").rigidbody.velocity);
		Assert.Equal(Vector3.zero, GameObject.FindGameObjectWithTag("Left Missile").rigidbody.velocity);
		Assert.Equal(new Vector3(0, 0, 5 * level), GameObject.FindGameObjectWithTag("Fore Shot").rigidbody.velocity);

		Engine.Frame(60);
		foreach (string key in new[] { "1", "2", "3" }) Scene.Hold(key);
		// Sixty frames on only the mid laser fires again; after 120 every weapon has fired twice,
		// the laser three times.
		Assert.Equal(new[] { 1, 2, 1, 1, 1, 1 }, shots.Select(Scene.Count));
		Engine.Frame(60);
		foreach (string key in new[] { "1", "2", "3" }) Scene.Hold(key);
		Assert.Equal(new[] { 2, 3, 2, 2, 2, 2 }, shots.Select(Scene.Count));
	}

	[Fact]
	public void AClickBeyondAHundredLocksNoKeyFiredWeapon()
	{
		Scene.New();
		Scene.MainCamera(0, 0, 0);
		// 120 from the camera, beyond the hundred in the test's name: the click sets no target and
		// key 1 fires nothing.
		GameObject target = Scene.Solid("Target", 0, 0, 120);
		var port = Scene.Make("Rig").AddComponent<portWeaponFire>();
		(port.bullet_SpawnPoint_Left, port.projectile) = (port.transform, Scene.Prefab("Port Shot").AddComponent<Rigidbody>());
		Engine.Frame();
		MissionScene.Click(target);
		Scene.Hold("1");
		Assert.Equal((0, Vector3.zero), (Scene.Count("Port Shot"), port.Target));
	}
}
