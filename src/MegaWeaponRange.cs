using UnityEngine;

/// <summary>
/// Range and arc checks for the heavy gun; its primary arc is behind this transform, over 130
/// degrees from forward.
/// </summary>
public class MegaWeaponRange : MonoBehaviour {
	
	public bool PrimaryTarget; //target for weapon in primary cone check
	public bool SecondaryTarget; //target for weapon in the rear
	public Collider SecondaryTargetCol; //collider of weapon target
	public Vector3 SecondaryTargetPos; //position of weapon
	Vector3 target;  //target vector
	Vector3 subTargetDir; 
	Vector3 subForward;
	float subAngle;
	float subDistance;
	Vector3 Calculations; //calculation vector for turret rotation
	public static float rangeFinder;
	
	private MegaWeaponFire weaponFireComponent; //acces other scripts
	
	void Start () 
	{
		PrimaryTarget = false; //set to true if it shoots forward with a cone
		weaponFireComponent = GetComponentInChildren<MegaWeaponFire>(); //get access to the fire component
	}
	void Update () 
	{
		// Reset every frame; only the check below can set it true.
		PrimaryTarget = false;
		// Throws if no object is tagged Player, since collider is read on the result directly.
		SecondaryTargetCol = GameObject.FindGameObjectWithTag("Player").collider;
		if (SecondaryTargetCol != null) //position check for rear
			{
			subTargetDir = SecondaryTargetCol.transform.position - transform.position; //get diff.
			subForward = transform.forward; //get forward direction
			subAngle = Vector3.Angle(subTargetDir, subForward); //angle in degrees
			subDistance = Vector3.Distance(transform.position, SecondaryTargetCol.transform.position); //distance between both
			// SecondaryTarget is only ever cleared here, never set, so it keeps whatever value it
			// was given elsewhere.
			if (subDistance > weaponFireComponent.weaponRange || subAngle < 130.0f){
				SecondaryTarget = false;
			}
		}
	if (weaponFireComponent.LockOn != null) //primary target is locked
			{
			target=weaponFireComponent.LockOn.transform.position;//get the target position
			}
		Vector3 targetDir = (target - transform.position); //calculate vector between target and weapons pos
		Vector3 forward = transform.forward; //forward vector
		float angle = Vector3.Angle(targetDir, forward); //calculate the angle from forward vector and target
		float distance = Vector3.Distance(transform.position, target); //calculate distance from weapon to enemy
		// Static, so with several instances it holds the value from whichever updated last.
		rangeFinder = distance;
		// Angle over 130 means the target lies behind forward, within a 50 degree half cone of the
		// reverse direction.
		if (weaponFireComponent.LockOn != null && distance < weaponFireComponent.weaponRange && angle > 130) //set primary target
		{	
			PrimaryTarget = true;
			SecondaryTarget = false;
		}
		else
		{
			PrimaryTarget = false;
		}
}
}
