using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Drives one weapon mount. WeaponType picks the behaviour: 1 railgun, 2 missile salvo, 3 laser;
/// any other value never fires because FireGun matches none of them.
/// </summary>
public class NewWeaponFire : MonoBehaviour
{
	public Vector3 Target = Vector3.zero; //Initalize the target information
	public Vector3 subTarget = Vector3.zero; //Initalize the target information
	RaycastHit myhit = new RaycastHit(); //Initalize for ray being fired
	Ray myray = new Ray(); //Initalize ray being fired
	public float shotForce = 5; //How strong the shot is fired out
	public bool firing;
	public GameObject Player;
	public GameObject CameraLook; //GameObject for getting the camera's focus
	public int WeaponType; //Get what type of wepaon this is for firing logic
	public float rateOfFire = 2; //How long b/w shots we are allowed to fire
	public float weaponRange = 45; //How far the weapon will lock on to target
	/// <summary>
	/// Counts down only while a missile salvo is firing; it starts at 10 and is reset to rateOfFire
	/// when it passes zero.
	/// </summary>
	float MissleTimer = 10;

	public KeyCode gunFire = KeyCode.Alpha1; //What gun to fire on left side
	
	List<Material> UsedMaterials = new List<Material>();
	public Transform SpawnPoint; //Where the bullet will spawn

	public Transform MSpawn1;
	public Transform MSpawn2;
	public float minimumWeaponRange;
	public float salvoStall;
	public GameObject projectileType1; //The visual projectile that will be fired
	public GameObject projectileType2; //The visual projectile that will be fired
	public GameObject projectileType3; //The visual projectile that will be fired
	public Collider LockOn; //Get collider of target
	public GameObject flash; //Effect for firing weapon
	public GameObject Reticle;
	public GameObject RailgunTurret;
	public GameObject MissileTurret;
	public GameObject LaserTurret;
	/// <summary>
	/// Static, so every NewWeaponFire instance writes it each frame and it holds whichever
	/// instance's LockOn ran Update last.
	/// </summary>
	public static Collider LookTarget;
	public Material TargetingShader;
	public ParticleSystem laserPrefab;
	ParticleSystem laser;
	TargetableObject ObjectisTargetable;
	public GameObject LaserNoise;

	NewWeaponRange weaponRangeComponent; //Used for using other scripts in conjuction with this
	
	
	/// <summary>
	/// Expects this object to sit two levels below the weapon base, whose name selects the saved
	/// weapon choice and which carries NewWeaponRange.
	/// </summary>
	void Start()
	{
		LaserNoise.GetComponent<AudioSource>().Play();
		// The laser effect is created as a separate object rather than a child, so Update copies
		// this transform onto it every frame.
		laser = Instantiate(laserPrefab, transform.position, transform.rotation) as ParticleSystem;
		laser.gameObject.AddComponent<DestroyIfNoPlayer>();
		// Emission and sound start off; LaserOn is only reached from FireGun for WeaponType 3.
		LaserOff();

		weaponRangeComponent = transform.parent.parent.GetComponent<NewWeaponRange>(); //Get range script that is on parent of parent
		if (RailgunTurret != null) RailgunTurret.SetActive(false);
		if (MissileTurret != null) MissileTurret.SetActive(false);
		if (LaserTurret != null) LaserTurret.SetActive(false);

		// A base name matching none of these leaves WeaponType at its inspector value. A missing
		// key makes GetInt return 0, which matches no weapon type.
		if (transform.parent.parent.name == "Weapon Base M1")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_B_01");
		}
		if (transform.parent.parent.name == "Weapon Base M2")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_B_02");
		}
		if (transform.parent.parent.name == "Weapon Base L1")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_P_01");
		}
		if (transform.parent.parent.name == "Weapon Base L2")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_P_02");
		}
		if (transform.parent.parent.name == "Weapon Base L3")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_P_03");
		}
		if (transform.parent.parent.name == "Weapon Base L4")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_P_04");
		}
		if (transform.parent.parent.name == "Weapon Base L5")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_P_05");
		}
		if (transform.parent.parent.name == "Weapon Base R1")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_Stb_01");
		}
		if (transform.parent.parent.name == "Weapon Base R2")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_Stb_02");
		}
		if (transform.parent.parent.name == "Weapon Base R3")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_Stb_03");
		}
		if (transform.parent.parent.name == "Weapon Base R4")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_Stb_04");
		}
		if (transform.parent.parent.name == "Weapon Base R5")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_Stb_05");
		}
	}

	/// <summary>
	/// Enables emission on the laser and all its child systems and sets the loop volume from the
	/// saved SFX setting, so the sound that already plays from Start becomes audible.
	/// </summary>
	void LaserOn()
	{
		ParticleSystem[] systems = laser.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem system in systems)
		{
			system.enableEmission = true;
		}
		LaserNoise.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SFXVolume");
	}

	/// <summary>
	/// The audio keeps playing at volume 0 instead of stopping, so LaserOn only has to raise the
	/// volume.
	/// </summary>
	void LaserOff()
	{
		ParticleSystem[] systems = laser.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem system in systems)
		{
			system.enableEmission = false;
		}
		LaserNoise.GetComponent<AudioSource>().volume = 0;
	}

	void Update()
	{
		LookTarget = LockOn;

		// Missile cooldown runs here as well as in FireGun; firing only clears when the timer goes
		// below zero. With rateOfFire 10, a salvo waits 10 s after the first one, which started
		// from 10 as well.
		if (firing == true && WeaponType == 2 ) //Update the missle cooldown each time fired
		{
			MissleTimer -= 1 * Time.deltaTime;
			if (MissleTimer < 0)
			{
				firing = false;
				MissleTimer = rateOfFire;
			}
		}
			#region Weapon Types

		// Stats are rewritten every frame, so inspector edits to these fields are overwritten
		// while a known WeaponType is set.
		if (WeaponType == 1)
		{
			rateOfFire = 2;
			shotForce = 5;
			weaponRange = 70;
			minimumWeaponRange = 0;
			if (RailgunTurret != null) RailgunTurret.SetActive(true);
			if (MissileTurret != null) MissileTurret.SetActive(false);
			if (LaserTurret != null) LaserTurret.SetActive(false);
		}

		// Missiles keep the shotForce left from before, since this branch does not set it; the
		// missiles are steered by bullet_Missile.target instead.
		if (WeaponType == 2)
		{
			weaponRange = 100;
			rateOfFire = 10;
			// Targets closer than 50 are rejected by NewWeaponRange, so missiles need a gap
			// between 50 and 100.
			minimumWeaponRange = 50;
			salvoStall = 0.35f;
			if (RailgunTurret != null) RailgunTurret.SetActive(false);
			if (MissileTurret != null) MissileTurret.SetActive(true);
			if (LaserTurret != null) LaserTurret.SetActive(false);
		}

		if (WeaponType == 3)
		{
			weaponRange = 30;
			rateOfFire = 0.1f;
			shotForce = 50;
			salvoStall = 0.05f;
			minimumWeaponRange = 0;
			if (RailgunTurret != null) RailgunTurret.SetActive(false);
			if (MissileTurret != null) MissileTurret.SetActive(false);
			if (LaserTurret != null) LaserTurret.SetActive(true);
		}
			#endregion

		myray = Camera.main.ScreenPointToRay(Input.mousePosition); //Get mousePosition
		// Every instance casts its own ray, so one click sets LockOn on all mounts at once. A
		// click that hits nothing within 3000 keeps the previous lock.
		if ( Physics.Raycast(myray, out myhit, 3000) && Input.GetMouseButtonDown(0) ) //Check to see if player left clicked
		{
			LockOn = myhit.collider; //Get ray hit collider as the target
			Target = LockOn.transform.position - transform.position; //Find direction to send projectile in
			ObjectisTargetable = LockOn.gameObject.GetComponent<TargetableObject>();
		}
		
		// Drops a lock on anything without TargetableObject. Because ObjectisTargetable only
		// changes on a click, this check repeats every frame for as long as it stays null.
		if(ObjectisTargetable == null) //If the clicked object is not targetable then no target locked on by player
			{
				LockOn = null;
				Target = Vector3.zero;
			}

		if(LockOn == null) //If no target then nothing targetable
			{
			ObjectisTargetable = null;
			}

		// Clearing PrimaryTarget here is overwritten by NewWeaponRange in its own Update, so it
		// only matters within the frame's script order.
		if (LockOn == null) //If player has not selected a target through mouse then there is no primary target
		{
			weaponRangeComponent.PrimaryTarget = false; //Goes to secondary target instead
		}
		else
		//If player has a primary target out of range or in correct range
		{
			// Target ends up shotForce long. Example: a target 20 units away with shotForce 5
			// gives a vector of length 5 pointing at it.
			Target = LockOn.transform.position - transform.position; //Find direction to send projectile in
			Target.Normalize();
			Target *= shotForce;
		}

		// Only the object named Spawn_L5 drives the shared reticle, so the other mounts do not
		// fight over its position.
		if (this.name == "Spawn_L5") //Reticle Update for weapon on slot 5 (called only once from one weapon on purpose)
			{
			if (Reticle != null) //Will give help on screen where weapon is targeting. Updates every frame, so will give continuous updates
				{
					if (LockOn == null) //If not hitting a collider, no target then make sure reticle cannot reach player
						{
						// Parks the reticle far out of view.
						Reticle.transform.position = new Vector3(9999, 9999, 9999);
						}
					else if (LockOn != null && LockOn.name == "Player Visible Parts") //If still hitting a collider, but the collider is something not wanted then make sure reticle cannot reach player
							{
								Reticle.transform.position = new Vector3(9999, 9999, 9999);
							}
					else if (LockOn != null || LockOn.transform.position != Vector3.zero)
					{
						// The reticle sits halfway between camera and target and scales with
						// distance. Example: at a distance of 100 it is placed 50 from the camera
						// with scale 2.
						float DistanceBetweenPlayerTarget = Vector3.Distance(CameraLook.transform.position, LockOn.transform.position);
						Reticle.transform.localScale = new Vector3(DistanceBetweenPlayerTarget / 50, DistanceBetweenPlayerTarget / 50, DistanceBetweenPlayerTarget / 50);
						Reticle.transform.position = 0.5f * (LockOn.transform.position + CameraLook.transform.position);} //Show reticle infront of locked target
				}
			else
			{
				print ("Reticle NULL");
			}
		}
		


		// firing is the cooldown gate. Starting the coroutine sets it true right away, for types 1
		// and 3 on the first step, which stops a second start in the next frame.
		if (firing == false) //If player has activated the weapon and the weapon is not on cooldown
		{
			if (weaponRangeComponent.PrimaryTarget == true) //If in right range for primary weapon firing solution
			{
				StartCoroutine(FireGun()); //Fire weapon with primary firing solution
			}
			else //If secondary firing solution instead
			{
				if (weaponRangeComponent.SecondaryTarget == true)
				{
					StartCoroutine(FireGun()); //Fire weapon with secondary firing solution
				}
			}
		}

		// The laser only switches off when no target is in range at all; between shots it keeps
		// emitting.
		if (weaponRangeComponent.PrimaryTarget == false && weaponRangeComponent.SecondaryTarget == false) //If no target within range
		{
			LaserOff(); //Laser stops firing
		}

		laser.transform.position = transform.position;
		laser.transform.rotation = transform.rotation;
	}
	
	/// <summary>
	/// Fires one shot or salvo for the current WeaponType. The type is read once per branch, so a
	/// change of type during the waits does not stop the running branch.
	/// </summary>
	IEnumerator FireGun() //For firing the gun (and for some reason linked to the actual firing code but in a different function)
	{
		if (WeaponType == 1)
		{
		if (flash) //If flash component exists then Instantiate so that we can create fire effect
		{ Instantiate(flash, SpawnPoint.position, SpawnPoint.rotation); }
		firing = true; //Gun is firing so go on cooldown
		GameObject shot = Instantiate(projectileType1, SpawnPoint.position, SpawnPoint.rotation) as GameObject; //Instantiate the projectile
		// The primary vector is used only while the primary target is in range; otherwise
		// subTarget from NewWeaponRange is used, and that may still hold an earlier target's
		// direction.
		if (Target != Vector3.zero && weaponRangeComponent.PrimaryTarget == true) //Add force to it to send in direction calculated earlier as Target long as it isn't a zero vector
		{ shot.rigidbody.AddForce(Target); }
		else {shot.rigidbody.AddForce(subTarget); }
		
		yield return new WaitForSeconds(rateOfFire); //Get wait time until cooldown of firing is over
		firing = false; //Firing is over and can start firing again
		}
		
		if (WeaponType == 2)
		{
			if (flash) //If flash component exists then Instantiate so that we can create fire effect
			{ Instantiate(flash, SpawnPoint.position, SpawnPoint.rotation); }
			// For missiles, firing is cleared by the MissleTimer countdown in Update, not by this
			// coroutine.
			firing = true; //Turret is firing so go on cooldown

			// Six missiles alternate between MSpawn1 and MSpawn2, with salvoStall between them. At
			// 0.35 s the whole salvo takes about 1.75 s.
			GameObject shot = Instantiate(projectileType2, MSpawn1.position, Quaternion.identity) as GameObject; //Instantiate the missile

			if (shot)
			{
				if (LockOn != null && weaponRangeComponent.PrimaryTarget == true)
				{
					shot.GetComponent<bullet_Missile>().target = LockOn.transform; //Lock on and attack primary target
					print ("Fire at Primary");
				}
				else if (weaponRangeComponent.SecondaryTargetCol != null)
				{
					shot.GetComponent<bullet_Missile>().target = weaponRangeComponent.SecondaryTargetCol.transform; //Lock on and attack secondary target
				}
			}

			
			yield return new WaitForSeconds(salvoStall); //Wait time until fires next missile

			
			shot = Instantiate(projectileType2, MSpawn2.position, Quaternion.identity) as GameObject; //Instantiate the projectile
			
			if (shot)
			{
				if (LockOn != null && weaponRangeComponent.PrimaryTarget == true)
				{
					shot.GetComponent<bullet_Missile>().target = LockOn.transform;
				}
				else if (weaponRangeComponent.SecondaryTargetCol != null)
				{
					shot.GetComponent<bullet_Missile>().target = weaponRangeComponent.SecondaryTargetCol.transform;
				}
			}


			yield return new WaitForSeconds(salvoStall); //Wait time until fires next missile


			shot = Instantiate(projectileType2, MSpawn1.position, Quaternion.identity) as GameObject; //Instantiate the projectile
			
			if (shot)
			{
				if (LockOn != null && weaponRangeComponent.PrimaryTarget == true)
				{
					shot.GetComponent<bullet_Missile>().target = LockOn.transform;
				}
				else if (weaponRangeComponent.SecondaryTargetCol != null)
				{
					shot.GetComponent<bullet_Missile>().target = weaponRangeComponent.SecondaryTargetCol.transform;
				}
			}


			yield return new WaitForSeconds(salvoStall); //Wait time until fires next missile


			shot = Instantiate(projectileType2, MSpawn2.position, Quaternion.identity) as GameObject; //Instantiate the projectile
			
			if (shot)
			{
				if (LockOn != null && weaponRangeComponent.PrimaryTarget == true)
				{
					shot.GetComponent<bullet_Missile>().target = LockOn.transform;
				}
				else if (weaponRangeComponent.SecondaryTargetCol != null)
				{
					shot.GetComponent<bullet_Missile>().target = weaponRangeComponent.SecondaryTargetCol.transform;
				}
			}


			yield return new WaitForSeconds(salvoStall); //Wait time until fires next missile


			shot = Instantiate(projectileType2, MSpawn1.position, Quaternion.identity) as GameObject; //Instantiate the projectile
			
			if (shot)
			{
				if (LockOn != null && weaponRangeComponent.PrimaryTarget == true)
				{
					shot.GetComponent<bullet_Missile>().target = LockOn.transform;
				}
				else if (weaponRangeComponent.SecondaryTargetCol != null)
				{
					shot.GetComponent<bullet_Missile>().target = weaponRangeComponent.SecondaryTargetCol.transform;
				}
			}


			yield return new WaitForSeconds(salvoStall); //Wait time until fires next missile


			shot = Instantiate(projectileType2, MSpawn2.position, Quaternion.identity) as GameObject; //Instantiate the projectile
			
			if (shot)
			{
				if (LockOn != null && weaponRangeComponent.PrimaryTarget == true)
				{
					shot.GetComponent<bullet_Missile>().target = LockOn.transform;
				}
				else if (weaponRangeComponent.SecondaryTargetCol != null)
				{
					shot.GetComponent<bullet_Missile>().target = weaponRangeComponent.SecondaryTargetCol.transform;
				}
			}

			// This wait does not clear firing; the coroutine just ends after it.
			yield return new WaitForSeconds(rateOfFire); //Cooldown itself is taken care of by the missile timer in the update function
		}

		if (WeaponType == 3)
		{
			LaserOn();
			firing = true; //Gun is firing so go on cooldown
			// Each laser pulse is a projectile pushed by a vector of length 50, with a cooldown of
			// 0.1 s.
			GameObject shot = Instantiate(projectileType3, SpawnPoint.position, SpawnPoint.rotation) as GameObject; //Instantiate the projectile
			if (Target != Vector3.zero && weaponRangeComponent.PrimaryTarget == true) //Add force to it to send in direction calculated earlier as Target long as it isn't a zero vector
			{ shot.rigidbody.AddForce(Target); }
			else {shot.rigidbody.AddForce(subTarget); }
			
			yield return new WaitForSeconds(rateOfFire); //Get wait time until cooldown of firing is over
			firing = false; //Firing is over and can start firing again
		}
	}
}
