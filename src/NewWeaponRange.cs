using UnityEngine;

/// <summary>
/// Decides each frame whether the locked target (primary) or an automatically found enemy
/// (secondary) is within this mount's range and firing arc.
/// </summary>
public class NewWeaponRange : MonoBehaviour {
	
	public bool PrimaryTarget;
	public bool SecondaryTarget;
	public Collider SecondaryTargetCol;
	public Vector3 SecondaryTargetPos;
	Vector3 target;
	
	Vector3 subTargetDir;
	Vector3 subForward; //To hold temporary position while looping through the different enemies
	float subAngle; //Use angles to show where the target is / on weapon screen
	float subDistance;
	Vector3 Calculations;
	
	NewWeaponFire weaponFireComponent; //Used for using other scripts in conjuction with this
	
	
	


    public static float rangeFinder;
	//End of variables

	
	void Start() //When the game begin
    {
		PrimaryTarget = false;
        weaponFireComponent = GetComponentInChildren<NewWeaponFire>(); //Get fire script that is on child
        
    }

    void Update()
    {
		
		PrimaryTarget = false; //We don't know what target it is yet so make sure we don't try to shoot it already
		SecondaryTarget = false; // Set again below only by an enemy found in range and arc this frame
		// Defaults to the Player's collider before any enemy is checked, so the fallback is never
		// null while a Player-tagged object with a collider exists.
		SecondaryTargetCol = GameObject.FindGameObjectWithTag("Player").collider;
        
        foreach(GameObject g in GameObject.FindGameObjectsWithTag("Enemy")) //Go find all enemies
		{
			subTargetDir = g.transform.position - transform.position; //The target direction
			subForward = transform.forward; //Current direction of weapon
			subAngle = Vector3.Angle(subTargetDir, subForward); //Get the angle in degrees from enemy to weapon
			subDistance = Vector3.Distance(transform.position, g.transform.position); //Get the distance b/w enemy and weapon
		
			// The angle must exceed 130 degrees, so targets count as being behind
			// transform.forward; this mount faces its arc along -forward. The last qualifying
			// enemy in the loop wins.
			if (subDistance < weaponFireComponent.weaponRange && subDistance > weaponFireComponent.minimumWeaponRange && subAngle > 130) //If within range of enemy and can fire on it then mark as SecondaryTarget = true;
			{
				SecondaryTarget = true;
				SecondaryTargetPos = g.transform.position;
				SecondaryTargetCol = g.collider;
				
				Calculations = g.transform.position - transform.position;
				Calculations.Normalize();
				Calculations *= weaponFireComponent.shotForce;
				weaponFireComponent.subTarget = Calculations;
			}

		}
		
		// Without a lock, target keeps the last locked position, or zero if there never was a
		// lock; only a lock can make it the primary target below.
		if (weaponFireComponent.LockOn != null) //If there is a primary target
			target = weaponFireComponent.LockOn.transform.position;

		
       Vector3 targetDir = target - transform.position; //The target direction
			Vector3 forward = transform.forward; //Current direction of weapon
			float angle = Vector3.Angle(targetDir, forward); //Get the dot angle in degrees from primary target to weapon to get an angle
			float distance = Vector3.Distance(transform.position, target); //Get the distance b/w primary target and weapon
				
				// Static, so it holds the distance from whichever mount updated last.
				rangeFinder = distance;

			if (weaponFireComponent.LockOn != null && distance < weaponFireComponent.weaponRange && distance > weaponFireComponent.minimumWeaponRange && angle > 130) //If weapon is locked on, within range of target, and can fire on the target then mark as PrimaryTarget = true;
			{PrimaryTarget = true;
			// A valid primary target always cancels the secondary one.
			SecondaryTarget = false;}
			else //Target isn't locked on or out of range or can't fire on the target due to up and down shifting of turret then don't fire
			{PrimaryTarget = false;}
	}
}
