using UnityEngine;

public class dreadnaught_AI : MonoBehaviour {
	
	// Enemy state
	private GameObject gunFront;
	public string EnemyState;
	
	public Rigidbody projectile;
	private float Player_Distance;

	// EMP check
	public bool EMP = false;

	// Each dreadnaught is protected by 8 shield generators
	// The dreadnaught takes no damage while any generator is active
	public GameObject ShieldGenerator1;
	public GameObject ShieldGenerator2;
	public GameObject ShieldGenerator3;
	public GameObject ShieldGenerator4;
	public GameObject ShieldGenerator5;
	public GameObject ShieldGenerator6;
	public GameObject ShieldGenerator7;
	public GameObject ShieldGenerator8;

	// Database holding the player's weapon stats
	public weaponDamageDatabase DamageDatabase;
	public GameObject playerObject;

	// Movement speed
	public float moveSpeed = 0.05f;
	// Rotation speed
	public float rotateSpeed = 5f;
	// Health
	public float Health = 600;
	public float MaxHealth = 600;

	// Dreadnaught movement coordinates
	private Vector3 target;

	// Explosion particle effects and object
	public GameObject explosionShipParts;
	public GameObject explosion;

	/// <summary>
	/// Start looks the player up by name, while Update looks it up by tag.
	/// </summary>
	void Start () {
		// Finds the player's weapon through the database 
		DamageDatabase = GameObject.Find("Player").GetComponent<weaponDamageDatabase> ();
	}

	void Update () {
		// Health is public, so it is checked every frame as well as after collisions.
		if (Health <= 0) {	
			// Spawns an explosion on the position of the dreadnaught 
			if (explosion)
				Instantiate(explosion, transform.position, transform.rotation); 
			// Spawns the explosion of the ship parts
			if (explosionShipParts)
				Instantiate(explosionShipParts, transform.position, transform.rotation);

			// Destroys the dreadnaught
			Destroy (gameObject);}
		
		// Distance between the dreadnaught and the player
		Player_Distance = Vector3.Distance (transform.position, GameObject.FindGameObjectWithTag ("Player").transform.position);
	}

	void OnCollisionEnter(Collision col){
		// Checks here are done to ensure all of the shield generators are destroyed 
		if (ShieldGenerator1 == null && ShieldGenerator2 == null && ShieldGenerator3 == null && ShieldGenerator4 == null && ShieldGenerator5 == null && ShieldGenerator6 == null && ShieldGenerator7 == null && ShieldGenerator8 == null) {
			
			// These are fixed values, not DamageDatabase values. With 600 health, Mega hits alone
			// need eight (7 × 85 = 595, 8 × 85 = 680).
			if (col.gameObject.tag == "Bullet") {Health -= 4;}
			if (col.gameObject.tag == "Missile") {Health -= 2;}
			if (col.gameObject.tag == "Laser") {Health -= 1;}
			if (col.gameObject.tag == "Mega") {Health -= 85;}
			if (Health <= 0) {	
				// Spawns an explosion and the explosion of the ship parts 
				if (explosion)
					Instantiate(explosion, transform.position, transform.rotation); 
				if (explosionShipParts)
					Instantiate(explosionShipParts, transform.position, transform.rotation);

				// Destroys the dreadnaught; its Update this frame would explode it again
				Destroy (gameObject);
				enabled = false;}
		}
	}
}
