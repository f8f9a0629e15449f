using UnityEngine;
using System.Collections;

/// <summary>
/// Same key-fired scheme as foreWeaponFire, but each instance has its own LockOn and Target.
/// </summary>
public class portWeaponFire : MonoBehaviour
{
	public Vector3 Target = Vector3.zero; //Initalize the target information
	RaycastHit myhit = new RaycastHit(); //Initalize for ray being fired
	Ray myray = new Ray(); //Initalize ray being fired
	public float shotForce = 5; //How strong the shot is fired out
	bool firingLeft;
	
	public KeyCode gunLeft = KeyCode.Alpha1; //What gun to fire on left side
	
	public Transform bullet_SpawnPoint_Left; //Where the bullet will spawn
	public Rigidbody projectile; //The visual projectile that will be fired
	Collider LockOn; //Get collider of target
	public GameObject flash; //Effect for firing weapon
	public float rateOfFire = 2;
	
	
	
	
	void Update ()
	{
		myray = Camera.main.ScreenPointToRay(Input.mousePosition); //Get mousePosition
		// Any collider within 100 units becomes the lock, whether or not it can be targeted.
		if ( Physics.Raycast(myray, out myhit, 100) && Input.GetMouseButtonDown(0) ) //Check to see if player left clicked
		{
			LockOn = myhit.collider; //Get ray hit collider as the target
			Target = LockOn.transform.position - transform.position; //Find direction to send projectile in
		}
		
		// A zero Target keeps the weapon unlocked until the next click.
		if (Target == Vector3.zero || LockOn == null) //If somehow got a Target but also didn't get a LockOn, then make sure it will try to get a target
			{
				Target = Vector3.zero;
			}
		else
		{
			Target = LockOn.transform.position - transform.position; //Find direction to send projectile in
			Target.Normalize();
			Target *= shotForce; //Make sure it can matter
			// Removing y after scaling makes the horizontal push shorter. Example: with shotForce
			// 5 and a target at 45 degrees elevation, about 3.5 is left.
			Target.y = 0; //Make sure only horizontal to play plane
		}
		
		if(Input.GetKeyDown(gunLeft) && Target != Vector3.zero && firingLeft == false) //If player has activated the left weapon and the left weapon is not on cooldown and the player is locked on to a target
		{StartCoroutine(FireLeftGun());} //Fire left weapon
		
		
		
	}
	
	/// <summary>
	/// Cooldown lasts rateOfFire seconds after the shot; firingLeft blocks another press until
	/// then.
	/// </summary>
	IEnumerator FireLeftGun() //For firing the left gun (and for some reason linked to the actual firing code but in a different function)
	{
		if (flash) //If flash component exists then Instantiate so that we can create fire effect
		{ Instantiate(flash, bullet_SpawnPoint_Left.position, bullet_SpawnPoint_Left.rotation); }
		firingLeft = true; //Left gun is firing so go on cooldown
		Rigidbody shot = Instantiate(projectile, bullet_SpawnPoint_Left.position, bullet_SpawnPoint_Left.rotation) as Rigidbody; //Instantiate the projectile
		shot.AddForce(Target); //Add force to it to send in direction calculated earlier as Target
		yield return new WaitForSeconds(rateOfFire); //Get wait time until cooldown of firing is over
		firingLeft = false; //Firing is over and can start firing again
	}
}
