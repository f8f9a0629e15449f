using UnityEngine;

/// <summary>
/// Decides whether the locked target sits in a 35 degree cone between min and max range.
/// </summary>
public class EnemyWeaponRange : MonoBehaviour {

	public bool PrimaryTarget; //target for weapon in primary cone check
	Vector3 target;  //target vector
	Vector3 Calculations; //calculation vector for turret rotation

	
	EnemyWeaponFire weaponFireComponent; //acces other scripts

	void Start () 
	{
		PrimaryTarget = false;
		weaponFireComponent = GetComponentInChildren<EnemyWeaponFire>(); //get access to the fire component

	}
	void Update () 
	{
		// Without a lock, target keeps its last value, or the origin if never set.
		if (weaponFireComponent.LockOn != null) //locked
			{
			target=weaponFireComponent.LockOn.transform.position;//get the target position
			}
		Vector3 targetDir = (target - transform.position); //calculate vector between target and weapons pos
		Vector3 forward = transform.forward; //forward vector
		float angle = Vector3.Angle(targetDir, forward); //calculate the angle from forward vector and target
		float distance = Vector3.Distance(transform.position, target); //calculate distance from weapon to enemy
		if (distance < weaponFireComponent.weaponRange && distance > weaponFireComponent.weaponMinRange && angle < 35.0f) //set primary target
		{	
			PrimaryTarget = true;
		}
		else
		{
			PrimaryTarget = false;
		}
	}
}
