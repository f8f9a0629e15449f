using UnityEngine;
using System.Collections;

/// <summary>
/// Project : Prototype
/// FileName : weaponFire.cs
/// Date : 4/7/2014
/// Notes : Updated for Rev2 PROJECT ECLIPSE Left wing weapon only firing part
/// </summary>

public class weaponFire : MonoBehaviour {  

	#region VARIABLES
	
	/// <summary>
	/// Guards FireGun so only one shot runs per rateOfFire window.
	/// </summary>
	private bool firing = false;
	
	//choose your super sloppy keys here
	public KeyCode gunLeft = KeyCode.Alpha1;

	//Rocket Script
	public int WeaponType = 0;
	
	//Choose your weapons bullet SpawnPoint and Projectile here
	public Transform SpawnPoint;
	public Rigidbody projectileType1;
    public Rigidbody projectileType2;
    public Rigidbody projectileType3;
    private Collider LockOn;
	
	//Rate of Fire Here
	public float rateOfFire = 2.0f;
	
	//Additional knobs to make a difference

	public float shotForce = 5f;


    public Vector3 Target = Vector3.zero;
	
	public GameObject flash;
    private RaycastHit myhit = new RaycastHit();
    private Ray myray = new Ray();
	#endregion
	
	#region Unity3D Main Functions
	
    void Start()
    {
        // Start forces type 1, so a value set in the inspector is overwritten at play.
        WeaponType = 1;
    }

		void Update ()
		{
			// These blocks reapply the stats every frame, so inspector edits to rateOfFire or
			// shotForce are lost for types 1 to 3.
			if(WeaponType == 1)
		{
			rateOfFire = 2.0f;
			shotForce = 5f;			
		}
			if(WeaponType == 2)
			rateOfFire = 3.0f;
			if(WeaponType == 3)
		{
			rateOfFire = 0.1f;	
			shotForce = 8f;	
		}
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
			//Otherwise lock on as target, normalize for aiming, launch it out
			else
			{
                Target = LockOn.transform.position - this.transform.position;
				Target.Normalize();
				// Scale after Normalize, so the force length is shotForce (5 for type 1, 8 for
				// type 3) before y is zeroed.
				Target = Target * shotForce;
				Target.y = 0;
			}
			
			
			//if firing left is pressed, and it has a target, and it is not firing - launch rocket, and hit client
			if(Input.GetKeyDown (gunLeft) && Target != Vector3.zero && !firing)
			{
				StartCoroutine(FireGun());
			}
		}
		


	
	
	//fire shot
	IEnumerator FireGun()
	{
			// A WeaponType outside 1 to 3 fires nothing and never sets firing.
			if(WeaponType ==1)
			{
	            if (flash)
	            {
	                Instantiate(flash, SpawnPoint.position, SpawnPoint.rotation);
	            }
			
				firing = true;
				Rigidbody shot = Instantiate(projectileType1, SpawnPoint.position, SpawnPoint.rotation) as Rigidbody;

	            shot.AddForce(Target);
	
				yield return new WaitForSeconds(rateOfFire);
	            firing = false;
			}
		
			if(WeaponType ==2)
			{
				if (flash)
	            {
	                Instantiate(flash, SpawnPoint.position, SpawnPoint.rotation);
	            }
				
				firing = true;
				// Type 2 spawns with identity rotation and no force, so its motion comes from the
				// projectile prefab itself.
				Rigidbody shot = Instantiate(projectileType2, SpawnPoint.position, Quaternion.identity) as Rigidbody;
				yield return new WaitForSeconds(rateOfFire);
	            firing = false;
			}

			if(WeaponType ==3)
			{
				if (flash)
	            {
	                Instantiate(flash, SpawnPoint.position, SpawnPoint.rotation);
	            }
			
				firing = true;
				Rigidbody shot = Instantiate(projectileType3, SpawnPoint.position, SpawnPoint.rotation) as Rigidbody;

	            shot.AddForce(Target);
	
				yield return new WaitForSeconds(rateOfFire);
	            firing = false;
			}
		}
	#endregion
}
