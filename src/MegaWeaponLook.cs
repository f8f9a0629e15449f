using UnityEngine;

/// <summary>
/// Turns the heavy gun toward its locked target, and returns it to the rest pose otherwise.
/// </summary>
public class MegaWeaponLook : MonoBehaviour {

	private Vector3 Target; //position vector where weapons will point at
	private Vector3 subTarget;
	public GameObject Turret; //get access to the turret
	public GameObject Ship; //get access to the ship
	public GameObject OriginalFacing;
	public bool LogicallyFacing = true;
	private bool Condition1 = false;//Determines if weapons are actually looking at the outside of the ship or not
	private bool Condition2 = false;//Determines if weapons are actually looking at the outside of the ship or not
	private MegaWeaponRange weaponRangeComponent; //acces other scripts
	private MegaWeaponFire weaponFireComponent;
	private Quaternion defaultRotation;
	
	void Awake()
	{
		// Taken in Awake so the rest pose is stored before Update changes the rotation.
		defaultRotation = transform.localRotation; //default rotation of the weapons
	}
	void Start () 
	{
		weaponRangeComponent = transform.parent.GetComponent<MegaWeaponRange>();  //get access to the weapon range script
		weaponFireComponent = GetComponentInChildren<MegaWeaponFire>(); //get access to the fire component
	}
	
	
	void Update () 
	{
				// Difference of euler y values in 0 to 360; under 20 or over 340 either way counts as
				// facing within 20 degrees of the ship heading.
				if (Mathf.Abs(Turret.transform.eulerAngles.y-Ship.transform.eulerAngles.y) < 20){
					Condition1 = true;
				}
				else
				{
					Condition1 = false;
				}
				
				if (Mathf.Abs(Turret.transform.eulerAngles.y-Ship.transform.eulerAngles.y) > 340){
					Condition2 = true;
				}
				else
				{
					Condition2 = false;
				}
				
				if (Condition1 || Condition2)
				{
					LogicallyFacing = true;
				}
				else
				{
					LogicallyFacing = false;
				}
		
		if (weaponRangeComponent.PrimaryTarget && (weaponFireComponent.LockOn != null)) //null object reference (pos)
			{
			if (weaponRangeComponent.PrimaryTarget)
				{
					Target = weaponFireComponent.Target;
					// weaponFireComponent.Target is a direction vector, not a position;
					// LookRotation of a zero vector logs a warning.
					transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(Target), Time.deltaTime*5);					
				}
			}
		else //if not targeting then set back to default rotation
			{
				transform.localRotation = Quaternion.Slerp(transform.localRotation, defaultRotation, Time.deltaTime*5);
			}
		// Drops roll every frame so slerping cannot tilt the gun sideways.
		transform.localRotation = Quaternion.Euler(transform.localRotation.eulerAngles.x,transform.localRotation.eulerAngles.y,0);
	}    
}
