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
		shot.transform.position = target.transform.position;
		shot.AddComponent<Rigidbody>();
		shot.AddComponent<Collider>();
		Object.Destroy(shot);
		Engine.Frame();
	}
}
