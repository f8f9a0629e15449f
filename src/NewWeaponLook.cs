using UnityEngine;

/// <summary>
/// Turns the turret toward the locked or automatically chosen target and returns it to its rest
/// pose when there is none.
/// </summary>
public class NewWeaponLook : MonoBehaviour {

	private Vector3 Target;
	private Vector3 subTarget;
	public GameObject Turret;
	public GameObject Ship;
	public GameObject OriginalFacing;
	bool Condition1;
	bool Condition2;

	public GameObject WeaponTargetReticle;

	public bool LogicallyFacing = true;

	NewWeaponRange weaponRangeComponent; //Used for using other scripts in conjuction with this
	NewWeaponFire weaponFireComponent; //Used for using other scripts in conjuction with this
	
	Quaternion defaultRotation; //Get original rotation to use when resetting
	
	void Awake()
	{
		// Captured in Awake, before any Update, so it holds the pose that was set up in the scene.
		defaultRotation = transform.localRotation; //Store quaternion for the weapon upon awake
	}
	
	void Start() //When the game begin
    {
        weaponRangeComponent = transform.parent.GetComponent<NewWeaponRange>(); //Get range script that is on parent
		weaponFireComponent = GetComponentInChildren<NewWeaponFire>(); //Get fire script that is on child
    }

    /// <summary>
    /// Runs after Update, so this reticle placement wins over the one done in Update.
    /// </summary>
    void LateUpdate()
    {
        if (weaponRangeComponent.PrimaryTarget && weaponFireComponent.LockOn != null)
        {
            if (weaponRangeComponent.PrimaryTarget)
            {
                WeaponTargetReticle.transform.position = weaponFireComponent.LockOn.gameObject.transform.position;
            }

        }
        else if (!weaponRangeComponent.PrimaryTarget && weaponRangeComponent.SecondaryTarget)
        {
            WeaponTargetReticle.transform.position = weaponRangeComponent.SecondaryTargetPos;
        }
        else
        {
            WeaponTargetReticle.transform.position = new Vector3(999, 999, 999);
        }
    }

    void Update()
	{
		// Euler y values lie in 0 to 360, so the difference ranges from -360 to 360. Under 20 or
		// over 340 either way counts as facing.
		if (Mathf.Abs(Turret.transform.eulerAngles.y - Ship.transform.eulerAngles.y) < 20) { Condition1 = true; }
		else { Condition1 = false; }

		if (Mathf.Abs(Turret.transform.eulerAngles.y - Ship.transform.eulerAngles.y) > 340) { Condition2 = true; }
		else { Condition2 = false; }

		if (Condition1 || Condition2) { LogicallyFacing = true; } //Turret is not rotated too far away from ship so can fire
		else { LogicallyFacing = false; }

		
		
		if (weaponRangeComponent.PrimaryTarget && weaponFireComponent.LockOn != null) //If player has locked onto an enemy that is in range
			{
				if (weaponRangeComponent.PrimaryTarget == true) //If enemy is in range of fire
				{
				
					Target = weaponFireComponent.Target; //Look at the enemies direction
					// Slerp by deltaTime*5 eases the turret in. At 60 fps each frame covers about
					// 8% of the remaining angle.
					transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(Target), Time.deltaTime * 5); //Have bow of weapon rotation change to position
					WeaponTargetReticle.transform.position = weaponFireComponent.LockOn.gameObject.transform.position; //Change position of visible marker so player knows where weapon is aiming
				}
			}
		else
			if (weaponRangeComponent.PrimaryTarget == false && weaponRangeComponent.SecondaryTarget == true) //Else if player has no primary targets but found a secondary
				{
					subTarget = weaponFireComponent.subTarget;
					transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(subTarget), Time.deltaTime * 5);
					WeaponTargetReticle.transform.position = weaponRangeComponent.SecondaryTargetPos; //Change position of visible marker so player knows where weapon is aiming
				}
		else //Else no target was locked on or somehow obtained
		{
			WeaponTargetReticle.transform.position = new Vector3(999, 999, 999); //Get the visible marker outside of the players view
			// Eases back to the pose from Awake in local space, so it follows the ship's movement.
			transform.localRotation = Quaternion.Slerp(transform.localRotation, defaultRotation, Time.deltaTime * 5); //Have the gun return to its local rotation
		}
		
		// Runs after every branch. It drops roll, so the turret only keeps pitch and yaw.
		transform.localRotation = Quaternion.Euler(transform.localRotation.eulerAngles.x, transform.localRotation.eulerAngles.y, 0); //Stop z axis from rotating
	}
}
