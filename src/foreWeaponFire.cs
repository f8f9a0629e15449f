using UnityEngine;
using System.Collections;

/// <summary>
/// A single weapon fired with a key instead of automatically. Target and LockOn are static, so all
/// instances share one lock.
/// </summary>
public class foreWeaponFire : MonoBehaviour
{
	public static Vector3 Target = Vector3.zero; //Initalize the target information
	public static Collider LockOn = null; //Initalize the collider information
		RaycastHit myhit = new RaycastHit(); //Initalize for ray being fired
	Ray myray = new Ray(); //Initalize ray being fired
	public float shotForce = 5; //How strong the shot is fired out
	public float moveSpeed = 10;
		bool firingMid;
	
		public KeyCode gunMid = KeyCode.Alpha2; //What gunr to fire in middle
		public float rateOfFire = 2;
	 
		public Transform bullet_SpawnPoint_Mid; //Where the bullet will spawn
		public Rigidbody projectile; //The visual projectile that will be fired
		public GameObject flash; //Effect for firing weapon
	
	
	
	
	
	
	void Update ()
	{
		myray = Camera.main.ScreenPointToRay(Input.mousePosition); //Get mousePosition
		// Clicks only lock within 100 units and accept any collider, including the ship itself.
		if ( Physics.Raycast(myray, out myhit, 100) && Input.GetMouseButtonDown(0) ) //Check to see if player left clicked
			{
				LockOn = myhit.collider; //Get ray hit collider as the target
				Target = LockOn.transform.position - transform.position; //Find direction to send projectile in
			}
		
		// Once Target is zero it stays zero until the next click sets it again, because this
		// branch never recomputes it.
		if (Target == Vector3.zero || LockOn == null) //If somehow got a Target but also didn't get a LockOn, then make sure it will try to get a target
				{
				Target = Vector3.zero;
				}
		else
		{
			Target = LockOn.transform.position - transform.position; //Find direction to send projectile in
				Target.Normalize();
				Target *= shotForce; //Make sure it can matter
				// Flattening after normalising makes the force shorter than shotForce when the
				// target is above or below.
				Target.y = 0; //Make sure only horizontal to play plane
		}
		
		
		// Firing needs a key press, a lock and no cooldown; holding the key does not repeat.
		if(Input.GetKeyDown(gunMid) && Target != Vector3.zero && firingMid == false) //If player has activated the middle weapon and the middle weapon is not on cooldown and the player is locked on to a target
		{StartCoroutine(FireMidGun());} //Fire middle weapon
		

		
	}
	
	IEnumerator FireMidGun() //For firing the middle gun (and for some reason linked to the actual firing code but in a different function)
	{
		if (flash) //If flash component exists then Instantiate so that we can create fire effect
		{ Instantiate(flash, bullet_SpawnPoint_Mid.position, bullet_SpawnPoint_Mid.rotation); }
		firingMid = true; //Middle gun is firing so go on cooldown
		// The projectile is a Rigidbody prefab, so Instantiate returns the Rigidbody and force is
		// applied to it directly.
		Rigidbody shot = Instantiate(projectile, bullet_SpawnPoint_Mid.position, bullet_SpawnPoint_Mid.rotation) as Rigidbody; //Instantiate the projectile
		shot.AddForce(Target); //Add force to it to send in direction calculated earlier as Target
		yield return new WaitForSeconds(rateOfFire); //Get wait time until cooldown of firing is over
		firingMid = false; //Firing is over and can start firing again
	}
}
