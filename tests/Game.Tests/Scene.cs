using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the whole process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds test scenes as the game's scenes hold them, and plays frames, keys and hits.</summary>
static class Scene
{
	/// <summary>An empty scene of that name, no saved settings, and the scripts' shared state as at launch.</summary>
	public static void New(string level = "Level1")
	{
		Engine.Reset(level);
		PlayerPrefs.DeleteAll();
		Pause.PauseEnabled = true;
		EclipseHUD.MoveSpeed = 0;
		playerHullShieldEnergy.HullHealth = playerHullShieldEnergy.ShieldHealth = playerHullShieldEnergy.CameraShake = 0;
		NewWeaponFire.LookTarget = null;
		foreWeaponFire.LockOn = weaponFireLaser.LockOn = null;
		foreWeaponFire.Target = weaponFireLaser.Target = weaponFireMissile.Target = Vector3.zero;
	}

	/// <summary>A scene object, placed in its parent's space when it has one.</summary>
	public static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		if (parent) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = new Vector3(1, 1, 1);
		return go;
	}

	/// <summary>A prefab, tagged with its own name unless told otherwise, so its copies can be counted.</summary>
	public static GameObject Prefab(string name, string tag = null)
	{
		return Engine.Prefab(Make(name, tag: tag ?? name));
	}

	public static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	/// <summary>A solid object: a collider of that radius.</summary>
	public static GameObject Solid(string name, float x, float y, float z, float radius = 1, string tag = "Untagged")
	{
		GameObject go = Make(name, null, x, y, z, tag);
		go.AddComponent<Collider>().radius = radius;
		return go;
	}

	/// <summary>Sets the numbered inspector fields prefix1, prefix2 ... of the script to the objects, in order.</summary>
	public static void Fill(Component script, string prefix, params GameObject[] objects)
	{
		for (int i = 0; i < objects.Length; i++) script.GetType().GetField(prefix + (i + 1)).SetValue(script, objects[i]);
	}

	public static GameObject[] Many(string name, int count, GameObject parent = null)
	{
		return Enumerable.Range(1, count).Select(i => Make(name + " " + i, parent)).ToArray();
	}

	public static ParticleSystem Particles(string name, GameObject parent = null)
	{
		return Make(name, parent).AddComponent<ParticleSystem>();
	}

	/// <summary>A moving shot prefab: a body of that mass, a collider, and the shot's script.</summary>
	public static T Shot<T>(string name, string tag, float mass = 1) where T : Component, new()
	{
		GameObject shot = Prefab(name, tag);
		shot.AddComponent<Rigidbody>().mass = mass;
		shot.AddComponent<Collider>().radius = 0.25f;
		return shot.AddComponent<T>();
	}

	/// <summary>The player's ship, named and tagged "Player": its damage table, a body and a collider.</summary>
	public static GameObject Player(float x = 0, float y = 0, float z = 0)
	{
		GameObject player = Solid("Player", x, y, z, 1, "Player");
		player.AddComponent<Rigidbody>();
		player.AddComponent<weaponDamageDatabase>();
		return player;
	}

	/// <summary>The main camera, where the host aims it for clicks.</summary>
	public static Camera MainCamera(float x, float y, float z)
	{
		return Make("Main Camera", null, x, y, z, "MainCamera").AddComponent<Camera>();
	}

	/// <summary>
	/// A turret mount on the ship as the game builds one: "Weapon Base {slot}" with NewWeaponRange,
	/// turned by yaw, its turret "Turret {slot}" with NewWeaponLook, and under that "Spawn_{slot}"
	/// with NewWeaponFire and its shots. A mount's arc is behind its forward.
	/// </summary>
	public static NewWeaponFire Mount(GameObject ship, string slot, float x, float z, float yaw)
	{
		GameObject mount = Make("Weapon Base " + slot, ship, x, 0, z);
		mount.transform.localRotation = Quaternion.Euler(0, yaw, 0);
		mount.AddComponent<NewWeaponRange>();
		GameObject turret = Make("Turret " + slot, mount);
		var look = turret.AddComponent<NewWeaponLook>();
		(look.Turret, look.Ship, look.WeaponTargetReticle) = (turret, ship, Make("Reticle " + slot));
		GameObject spawn = Make("Spawn_" + slot, turret);
		var gun = spawn.AddComponent<NewWeaponFire>();
		gun.SpawnPoint = gun.MSpawn1 = gun.MSpawn2 = spawn.transform;
		gun.LaserNoise = Make("Laser Noise " + slot, spawn);
		gun.LaserNoise.AddComponent<AudioSource>();
		gun.laserPrefab = Prefab("Laser Beam").AddComponent<ParticleSystem>();
		gun.projectileType1 = Shot<bullet_Railgun>("Rail Shot", "Bullet", 0.1f).gameObject;
		var missile = Shot<bullet_Missile>("Missile Shot", "Missile");
		missile.trailPrefab = Prefab("Missile Trail").AddComponent<ParticleSystem>();
		gun.projectileType2 = missile.gameObject;
		gun.projectileType3 = Shot<bullet_Laser>("Laser Shot", "Laser").gameObject;
		return gun;
	}

	/// <summary>An enemy ship named and tagged as the game finds it: a collider and its AI script.</summary>
	static T Enemy<T>(string name, float x, float y, float z, float radius) where T : Component, new()
	{
		return Solid(name, x, y, z, radius, "Enemy").AddComponent<T>();
	}

	public static battleship_AI Battleship(float x, float y, float z)
	{
		var ship = Enemy<battleship_AI>("Battleship", x, y, z, 3);
		ship.EngenEmmiterJet = Particles("Jet", ship.gameObject);
		Fill(ship, "FirePoint", Many("Fire Point", 12, ship.gameObject));
		return ship;
	}

	public static corvette_AI Corvette(float x, float y, float z)
	{
		var ship = Enemy<corvette_AI>("Corvette", x, y, z, 2);
		(ship.engen1, ship.engen2, ship.engenR1, ship.engenR2) = (Particles("Engine 1", ship.gameObject), Particles("Engine 2", ship.gameObject), Particles("Reverse 1", ship.gameObject), Particles("Reverse 2", ship.gameObject));
		ship.laserStartPoint = Make("Laser Start", ship.gameObject, 0, 0, 3);
		ship.laserPrefab = Prefab("Corvette Laser");
		ship.laserPrefab.AddComponent<ParticleSystem>();
		ship.bullet_SpawnPoint_Mid1 = Make("Cannon", ship.gameObject, 0, 0, 3).transform;
		var missile = Shot<enemy_CorvetteMissile>("Enemy Corvette Missile", "Corvette Missile");
		missile.trailPrefab = Prefab("Corvette Missile Trail").AddComponent<ParticleSystem>();
		ship.projectile = missile.rigidbody;
		return ship;
	}

	public static fighter_AI Fighter(float x, float y, float z, string name = "Fighter")
	{
		var ship = Enemy<fighter_AI>(name, x, y, z, 1);
		ship.bullet_SpawnPoint_Mid1 = ship.transform;
		ship.projectile = Shot<enemy_FighterBullet>("Enemy Fighter Bullet", "Fighter Bullet", 0.1f).rigidbody;
		return ship;
	}

	public static dreadnaught_AI Dreadnaught(float x, float y, float z)
	{
		var ship = Enemy<dreadnaught_AI>("Dreadnaught", x, y, z, 5);
		GameObject[] generators = Enumerable.Range(1, 8).Select(i => Solid("ShieldGenerator", x + 10 * i, y, z, 1)).ToArray();
		foreach (GameObject generator in generators) generator.AddComponent<ShieldGenerator>();
		Fill(ship, "ShieldGenerator", generators);
		return ship;
	}

	/// <summary>
	/// The "VolumeControl" object with its four music objects and its sound prefabs "Click",
	/// "Ability Ready", "Victory" and "Defeat".
	/// </summary>
	public static VolumeControl Sound()
	{
		foreach (string music in new[] { "Ambience", "BGM", "BGMMenu", "MenuAmbience" }) Make(music);
		var sound = Make("VolumeControl").AddComponent<VolumeControl>();
		sound.Click = Prefab("Click");
		sound.AbiltyReady = Prefab("Ability Ready");
		sound.Victory = Prefab("Victory");
		sound.Defeat = Prefab("Defeat");
		return sound;
	}

	/// <summary>Holds the key down for that many frames, then lets it go.</summary>
	public static void Hold(string key, int frames = 1)
	{
		Input.Press(key);
		Engine.Frame(frames);
		Input.Release(key);
	}

	/// <summary>A shot of that tag and name touches the target on the next frame and is gone after it.</summary>
	public static void Hit(GameObject target, string tag, string name = "Shot")
	{
		GameObject shot = Make(name, tag: tag);
		shot.AddComponent<Rigidbody>();
		shot.AddComponent<Collider>();
		Hit(target, shot);
	}

	/// <summary>The shot touches the target on the next frame and is gone after it.</summary>
	public static void Hit(GameObject target, GameObject shot)
	{
		shot.transform.position = target.transform.position;
		Object.Destroy(shot);
		Engine.Frame();
	}
}
