using UnityEngine;

public class asteroid_AI : MonoBehaviour {

	//Explosion spawned when the asteroid is destroyed
	public GameObject explosion;

	//Starting values for the X, Y, Z coordinates
	private float XRot;
	private float YRot;
	private float ZRot;
	private float YPos;

	//Values for scaling asteroids down and larger
	private float XScale;
	private float YScale;
	private float ZScale;

	// Weapon damage database
	public weaponDamageDatabase DamageDatabase;
	// Asteroid health 
	public float Health = 60f;
	public float MaxHealth = 60f;

	// Use this for initialization
	void Start () {
		GameObject go = GameObject.Find ("Player");
		DamageDatabase = go.GetComponent<weaponDamageDatabase> ();
		// Assigns random values to scale the asteroids from 0.7-2.0 along all axis
		XScale = Random.Range(0.7f, 2f);
		YScale = Random.Range(0.7f, 2f);
		ZScale = Random.Range(0.7f, 2f);

		// Assigns a random Y position
		YPos = Random.Range (-50, 50);

		// Assigns a random Rotation in relation to time
		XRot = Random.Range(-1f, 1f);
       	YRot = Random.Range(-1f, 1f);
		ZRot = Random.Range(-1f, 1f);

		// Sets the asteroid's y position
		transform.position = new Vector3(transform.position.x, YPos, transform.position.z);
		// Sets the scale of the asteroid along the X, Y and Z axes
		transform.localScale = new Vector3(XScale, YScale, ZScale);
	}
	
	// Update is called once per frame
	void Update () {
		// Rotate the asteroid
		transform.Rotate(XRot * Time.deltaTime, YRot * Time.deltaTime, ZRot * Time.deltaTime);
	}

	// Collision handler
	void OnCollisionEnter(Collision col){
		// Every matching tag subtracts before one health check. An object has a single tag, so at
		// most one line applies.
		if(col.gameObject.tag == "Mega"){Health -= DamageDatabase.megaDamage;}
		if(col.gameObject.tag == "Bullet"){Health -= DamageDatabase.railgunDamage;}
		if(col.gameObject.tag == "Missile"){Health -= DamageDatabase.missileDamage;}
		if(col.gameObject.tag == "Laser"){Health -= DamageDatabase.laserDamage;}
		if(Health <= 0){
			Destroy();}
	}

	// Explodes the asteroid
	public void Destroy(){
	// Spawns an explosion on the position of the object 
		if (explosion)
			Instantiate(explosion, transform.position, Quaternion.identity); 

		// Destroys the object
		Destroy (gameObject);
	}
}
