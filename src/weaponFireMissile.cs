using UnityEngine;
using System.Collections;

/// <summary>
/// Project : Prototype
/// FileName : weaponFireMissile.cs
/// Date : 4/7/2014
/// Notes : Updated for Rev2 PROJECT ECLIPSE Left wing weapon only firing part
/// </summary>

public class weaponFireMissile : MonoBehaviour {  

	#region VARIABLES

	/// <summary>
	/// Holds the cooldown so the missile fires at most once per rateOfFire seconds.
	/// </summary>
	private bool firingLeft = false;

	//choose your super sloppy keys here
	public KeyCode gunLeft = KeyCode.Alpha1;

	//Choose your weapons bullet SpawnPoint and Projectile here
	public Transform bullet_SpawnPoint_Left;
	public Rigidbody projectile;
    private Collider LockOn;

	//Rate of Fire Here
	public float rateOfFire = 2.0f;


    /// <summary>
    /// Static, and never normalized here, so it holds the raw offset to the target.
    /// </summary>
    public static Vector3 Target = Vector3.zero;
	
	public GameObject flash;
    private RaycastHit myhit = new RaycastHit();
    private Ray myray = new Ray();
	#endregion

	#region Unity3D Main Functions


		void Update ()
		{
			/*
			Rev2 turret auto target system, turret auto-updates and constantly updates what it's supposed to be firing at
			*/
			
			//Ray-cast
			myray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			//If the raycast hits something, and the player left mouse clicks then you have lock on
            if (Physics.Raycast(myray, out myhit, 100) && Input.GetMouseButtonDown(0))
			{
                LockOn = myhit.collider;
				Target = (LockOn.transform.position - this.transform.position);
			}
			
			
			//If no lock on, don't fire
			if(Target == Vector3.zero || LockOn == null)
			{
                Target = Vector3.zero;
			}
			//Otherwise lock on as target
			else
			{
                // Raw offset with y kept; it only gates firing, because the missile gets no force.
                Target = LockOn.transform.position - this.transform.position;
			}
			
			
			//if firing left is pressed, and it has a target, and it is not firing - launch rocket, and hit client
			if(Input.GetKeyDown (gunLeft) && Target != Vector3.zero && !firingLeft)
			{
				StartCoroutine(FireLeftGun());
			}
		}
		


	
	
		//fire shot
    IEnumerator FireLeftGun()
		{
            if (flash)
            {
                Instantiate(flash, bullet_SpawnPoint_Left.position, bullet_SpawnPoint_Left.rotation);
            }
            
			firingLeft = true;
			// Spawned with identity rotation and no AddForce, so the prefab steers or moves
			// itself.
			var shot = Instantiate(projectile, bullet_SpawnPoint_Left.position, Quaternion.identity) as Rigidbody;

			yield return new WaitForSeconds(rateOfFire);
            firingLeft = false;
		}
	#endregion
}
