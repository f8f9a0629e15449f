using UnityEngine;
using System.Collections;

/// <summary>
/// Project : Prototype
/// FileName : starboardWeaponFire.cs
/// Date : 4/7/2014
/// Notes : Updated for Rev2 PROJECT ECLIPSE Right wing weapon only firing part
/// </summary>

public class starboardWeaponFire : MonoBehaviour 
{  
	#region VARIABLES
		
    /// <summary>
    /// Set for the whole cooldown so a second key press cannot start another coroutine before
    /// rateOfFire seconds pass.
    /// </summary>
    private bool firingRight = false;

	//choose your super sloppy keys here
	public KeyCode gunRight = KeyCode.Alpha3;

	//Choose your weapons bullet SpawnPoint and Projectile here
	public Transform bullet_SpawnPoint_Right;
    public Rigidbody projectile;
    private Collider LockOn;

	//Rate of Fire Here
	public float rateOfFire = 2.0f;

	//Additional knobs to make a difference
	public float shotForce = 5f;
	public float moveSpeed = 10f;

    public Vector3 Target = Vector3.zero;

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
				// Lock needs both a raycast hit within 100 units and the left click in the same
				// frame; a click on empty space keeps the old lock.
				Target = (LockOn.transform.position - this.transform.position);
			}
			
			
			//If no lock on, don't fire
			if(Target == Vector3.zero || LockOn == null)
			{
				Target = Vector3.zero;
			}
			//Otherwise lock on as target, normalize for aiming, launch it out
			else
			{
                // Recomputed every frame so the shot follows a moving target, not the position at
                // click time.
                Target = LockOn.transform.position - this.transform.position;
				Target.Normalize();
				Target = Target * shotForce;
				// Zeroing y after scaling keeps shots flat, so the force can be under shotForce
				// when the target sits above or below.
				Target.y = 0;
			}


			//if firing right is pressed, and it has a target, and it is not firing - launch rocket, and hit client
			if(Input.GetKeyDown (gunRight) && Target != Vector3.zero && !firingRight)
			{
				// Target is zero both with no lock and when the locked collider is destroyed, so
				// either case blocks firing.
				StartCoroutine(FireRightGun());
			}
		}

		

		
		//fire shot
    IEnumerator FireRightGun()
		{
            if (flash)
            {
                Instantiate(flash, bullet_SpawnPoint_Right.position, bullet_SpawnPoint_Right.rotation);
            }
            
			firingRight = true;
			Rigidbody shot = Instantiate(projectile, bullet_SpawnPoint_Right.position, bullet_SpawnPoint_Right.rotation) as Rigidbody;
            // Target is a force, not a position: its length is shotForce before y is dropped.
            shot.AddForce(Target);
			

			yield return new WaitForSeconds(rateOfFire);
            firingRight = false;
		}
	
	#endregion
}
