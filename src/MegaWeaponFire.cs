using UnityEngine;
using System.Collections;

/// <summary>
/// Player heavy gun; a click locks a targetable collider and space fires once MegaTimer is full.
/// </summary>
public class MegaWeaponFire : MonoBehaviour {
	/// <summary>
	/// Static, so every instance shares one charge that refills at one unit per second and caps at
	/// 25.
	/// </summary>
	public static float MegaTimer;
	private bool firing = false; //turrent firing check
	public float weaponRange = 100f; //weapon range
	public float shotForce = 5f; //shot impulse force
	public Transform SpawnPoint; //create bullet here
	public GameObject Player;
	public GameObject CameraLook;
	public GameObject Projectile;
	public Vector3 Target = Vector3.zero; //target
	public Collider LockOn;
	private RaycastHit myhit = new RaycastHit();
	private Ray myray = new Ray();
	public GameObject flash;
	public GameObject Turret;
	public static Collider LookTarget;
	private MegaWeaponRange weaponRangeComponent;

	//States for targeting circles
	public Material TargetingShader;
	private TargetableObject ObjectisTargetable;
	public KeyCode gunFire = KeyCode.Alpha1;

	//weapon initialization 
	void Start () 
	{
		MegaTimer = 25f;
		// The range component sits on the grandparent, not the parent.
		weaponRangeComponent = transform.parent.parent.GetComponent<MegaWeaponRange>(); //get access to weapon range script
	}

	void Update()
	{
		MegaTimer += 1f*Time.deltaTime;
		if (MegaTimer > 25f)
			{
			MegaTimer = 25f;
			}
		LookTarget = LockOn;
		myray = Camera.main.ScreenPointToRay(Input.mousePosition); //raycast from camera
		// Casts up to 300 units only on the frame the left button goes down.
		if (Physics.Raycast(myray, out myhit, 300) && (Input.GetMouseButtonDown(0)))
			{
				LockOn = myhit.collider; //lock on the object that the ray is pointing at
				Target = LockOn.transform.position - transform.position; //target differnce
				ObjectisTargetable = LockOn.gameObject.GetComponent<TargetableObject>(); //check if object is targetable
			}
		// Clicking anything without TargetableObject drops the lock and clears the aim.
		if(ObjectisTargetable == null)
			{
				LockOn = null;
				Target = Vector3.zero;
			}
		if(LockOn == null)
			{
				weaponRangeComponent.PrimaryTarget = false; //get rid of target if its just the ground
			}
		else
			{
				// Aim is rebuilt each frame as a direction of length shotForce, so it is also the
				// force applied at launch.
				Target = LockOn.transform.position - transform.position; //target differnce
				Target = Target.normalized;
				Target = Target*shotForce;
			}
		

		// Exact comparison works because the timer is clamped to exactly 25 when full and set to 0
		// on firing.
		if (Input.GetKey("space") && MegaTimer == 25f && !firing) //fire if space is held, the weapon is charged and a target is in range
		{
			if (weaponRangeComponent.PrimaryTarget || weaponRangeComponent.SecondaryTarget)
				{
					StartCoroutine(FireGun()); //fire the gun
				}
		}		
		
	}
	IEnumerator FireGun()
	{
		MegaTimer = 0f;
		if (flash) //flash
		{
			Instantiate(flash, SpawnPoint.position, SpawnPoint.rotation); //create flash at bullet spawn point
		}
		
		firing = true; //im firing so i cant fire now
		GameObject shot = Instantiate(Projectile,SpawnPoint.position, SpawnPoint.rotation) as GameObject; //create an instance of the bullet with the target with spawn here and orient to the muzzle
		// A shot fired on SecondaryTarget alone spawns without any added force.
		if (Target != Vector3.zero && weaponRangeComponent.PrimaryTarget)
			shot.rigidbody.AddForce(Target);
		// Clears the flag and yields once, so the only cooldown is the 25 second charge.
		yield return firing = false; //finished firing
	}
}
