// The engine's part for one mission scene, done by hand through the engine stand-in: it builds what
// the scene holds, clicks the asteroid to lock it, and runs frames until the rail gun destroys it.
using System;
using UnityEngine;

public static class MissionScene
{
	/// <summary>Builds the scene and returns its asteroid, which takes its size and height on the first frame.</summary>
	public static asteroid_AI Build()
	{
		Engine.Reset("Level1");
		// The loadout saves the rail gun (1) in the first port slot.
		PlayerPrefs.SetInt("Lock_P_01", 1);

		var player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<weaponDamageDatabase>();
		player.AddComponent<Collider>().radius = 1;

		// Mount, turret, spawn point: NewWeaponFire finds its mount two levels up, by name.
		GameObject mount = Child("Weapon Base L1", player, new Vector3(-3, 0, 0));
		mount.AddComponent<NewWeaponRange>();
		GameObject turret = Child("Turret L1", mount, Vector3.zero);
		NewWeaponLook look = turret.AddComponent<NewWeaponLook>();
		look.Turret = turret;
		look.Ship = player;
		look.WeaponTargetReticle = new GameObject("Reticle L1");
		GameObject spawn = Child("Spawn_L1", turret, Vector3.zero);
		NewWeaponFire gun = spawn.AddComponent<NewWeaponFire>();
		gun.SpawnPoint = spawn.transform;
		gun.LaserNoise = new GameObject("Laser Noise");
		gun.LaserNoise.AddComponent<AudioSource>();
		gun.laserPrefab = Engine.Prefab(new GameObject("Laser Beam")).AddComponent<ParticleSystem>();
		gun.projectileType1 = Engine.Prefab(new GameObject("Rail Shot") { tag = "Bullet" });
		gun.projectileType1.AddComponent<Rigidbody>().mass = 0.1f;
		gun.projectileType1.AddComponent<Collider>().radius = 0.25f;
		gun.projectileType1.AddComponent<bullet_Railgun>();

		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 5, 10);

		// 45 behind the mount, its arc: whatever height the asteroid takes, it stays within the
		// rail gun's range of 70 and the mount's arc.
		var asteroid = new GameObject("Asteroid");
		asteroid.transform.position = new Vector3(-3, 0, -45);
		asteroid.AddComponent<Collider>().radius = 1.5f;
		asteroid.AddComponent<TargetableObject>();
		return asteroid.AddComponent<asteroid_AI>();
	}

	static GameObject Child(string name, GameObject parent, Vector3 localPosition)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}

	/// <summary>Points the camera at the object and left-clicks the middle of the screen for one frame.</summary>
	public static void Click(GameObject target)
	{
		Camera.main.transform.LookAt(target.transform.position);
		Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		Input.Press("mouse 0");
		Engine.Frame();
		Input.Release("mouse 0");
	}
}

public static class Program
{
	public static void Main()
	{
		asteroid_AI asteroid = MissionScene.Build();
		Engine.Frame();
		MissionScene.Click(asteroid.gameObject);
		Collider locked = GameObject.Find("Spawn_L1").GetComponent<NewWeaponFire>().LockOn;
		Console.WriteLine("Locked on: " + (locked ? locked.name : "nothing"));
		float health = asteroid.Health;
		Console.WriteLine("Asteroid health: " + health);
		for (int frame = 0; frame < 6000 && asteroid; frame++)
		{
			Engine.Frame();
			if (asteroid.Health != health)
			{
				health = asteroid.Health;
				Console.WriteLine("Hit, asteroid health: " + health);
			}
		}
		Console.WriteLine(asteroid ? "The asteroid still stands." : "The asteroid is destroyed after " + Time.timeSinceLevelLoad.ToString("F1") + " s.");
	}
}
