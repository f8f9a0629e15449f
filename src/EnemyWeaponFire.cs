using UnityEngine;
using System.Collections;

/// <summary>
/// Fires at the tagged Player while the parent EnemyWeaponRange reports it in range, with spread
/// that grows with distance.
/// </summary>
public class EnemyWeaponFire : MonoBehaviour {
	private bool firing = false; //turrent firing check
	public float rateOfFire = 2f; //rate of fire
	public float weaponRange = 45f; //weapon range
	public float shotForce = 5f; //shot impulse force
	public Transform SpawnPoint; //create bullet here
	public float weaponMinRange; //minimum range
	public GameObject projectileType1; //the projectil
	public Vector3 Target; //target
	public Collider LockOn;
	public GameObject flash;
	private EnemyWeaponRange weaponRangeComponent;


	//weapon initialization 
	void Start () 
	{
	
	}
	void Update()
	{
		GameObject Player = GameObject.FindGameObjectWithTag("Player");
		if (Player) //if no enemy, dont fire
			{
				Target = Player.transform.position;
				// The range component must sit on the direct parent; without it the PrimaryTarget
				// check throws.
				weaponRangeComponent = transform.parent.GetComponent<EnemyWeaponRange>(); //get access to weapon range script
				// Feeds EnemyWeaponRange, which reads LockOn to measure angle and distance.
				LockOn = Player.collider;
				if (!firing && weaponRangeComponent.PrimaryTarget) //if your not firing and theres an enemy in range 
					{
						StartCoroutine(FireGun()); //fire the gun
					}
			}
	}
	IEnumerator FireGun()
	{
		if (flash) //flash
			{
				Instantiate(flash, SpawnPoint.position, SpawnPoint.rotation); //create flash at bullet spawn point
			}
		
		// Set before the wait so Update cannot start a second coroutine during the cooldown.
		firing = true; //im firing so i cant fire now
		GameObject shot = Instantiate(projectileType1,SpawnPoint.position, SpawnPoint.rotation) as GameObject; //create an instance of the bullet with the target with spawn here and orient to the muzzle
		float distance = Vector3.Distance(transform.position,Target);
		// Spread is a tenth of the distance on each axis: at 30 units each offset is within -3 to
		// 3.
		float RandomX = Random.Range(-distance/10,distance/10);
		float RandomY = Random.Range(-distance/10,distance/10);
		float RandomZ = Random.Range(-distance/10,distance/10);
		Vector3 RTarget = Target + new Vector3(RandomX,RandomY,RandomZ);
		Vector3 vShotDirection = RTarget - shot.transform.position; //direction vector for projectile
		shot.rigidbody.AddForce(vShotDirection.normalized * shotForce); //impulse force for projectile
		yield return new WaitForSeconds(rateOfFire);
		firing = false; //finished firing
		yield return null;
	}

}
