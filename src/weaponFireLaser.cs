using UnityEngine;
using System.Collections;

/// <summary>
/// Project : Prototype
/// FileName : weaponFireLaser.cs
/// Date : 4/7/2014
/// Notes : Updated for Rev2 PROJECT ECLIPSE Middle wing weapon only firing part
/// </summary>

public class weaponFireLaser : MonoBehaviour 
{  
	#region VARIABLES
		
    private bool firingMid = false;

	//choose your super sloppy keys here
	public KeyCode gunMid = KeyCode.Alpha2;

	//Choose your weapons bullet SpawnPoint and Projectile here
	public Transform bullet_SpawnPoint_Mid;
    public Rigidbody projectile;
    /// <summary>
    /// Static, so every laser instance shares one lock and one Target; a click seen by any instance
    /// retargets all.
    /// </summary>
    public static Collider LockOn = null;

	//Rate of Fire Here
	public float rateOfFire = 0.1f;

	//Additional knobs to make a difference
	public float shotForce = 8f;

    /// <summary>
    /// Shared across instances, and the last Update to run each frame decides its value.
    /// </summary>
    public static Vector3 Target = Vector3.zero;

	public GameObject flash;
    private RaycastHit myhit = new RaycastHit();
    private Ray myray = new Ray();
	#endregion

	#region Unity3D Main Functions

		//update
		void Update ()
		{
			/*
			Rev2 turret auto target system, turret auto-updates and constantly updates what it's supposed to be firing at
			*/

			//Ray-cast
			myray = Camera.main.ScreenPointToRay(Input.mousePosition);

			//If the raycast hits something, and the player left mouse clicks then you have lock on
			if(Physics.Raycast(myray, out myhit, 100) && Input.GetMouseButtonDown(0))
			{
				LockOn = myhit.collider;
				Target = (LockOn.transform.position - transform.position);
			}
			
			
			//If no lock on, don't fire
			if(Target == Vector3.zero || LockOn == null)
			{
				Target = Vector3.zero;
			}
			//Otherwise lock on as target, normalize for aiming, launch it out
			else
			{
				// Same path as the instance fields, but here the result is shared by all
				// instances.
				Target = LockOn.transform.position - transform.position;
				Target.Normalize();
				Target = Target * shotForce;
				Target.y = 0;
			}


			//if firing Mid is pressed, and it has a target, and it is not firing - launch rocket, and hit client
			if(Input.GetKeyDown (gunMid) && Target != Vector3.zero && !firingMid)
			{
				StartCoroutine(FireMidGun());
			}
		}

		

		
		//fire shot
    IEnumerator FireMidGun()
		{
            if (flash)
            {
                Instantiate(flash, bullet_SpawnPoint_Mid.position, bullet_SpawnPoint_Mid.rotation);
            }
            
			firingMid = true;
			Rigidbody shot = Instantiate(projectile, bullet_SpawnPoint_Mid.position, bullet_SpawnPoint_Mid.rotation) as Rigidbody;
            shot.AddForce(Target);

			yield return new WaitForSeconds(rateOfFire);
            firingMid = false;
		}
	
	#endregion
}
