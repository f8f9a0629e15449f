using UnityEngine;

public class MegaProximity : MonoBehaviour {
	// Attracts the object to the gravity beam
	private GameObject MegaWeaponProjectile;
	private float MegaWeaponDist;
	private Vector3 Direction;
	public float Force;

	// Controls the gravitational pull (default value is 100)
	public float ForcePower = 100;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Locates the gravitational beam 
		MegaWeaponProjectile = GameObject.FindGameObjectWithTag ("Mega");
		if (MegaWeaponProjectile != null) {
			// Determines the distance and direction of the object
			MegaWeaponDist = Vector3.Distance (gameObject.transform.position, MegaWeaponProjectile.transform.position);
			if (MegaWeaponDist <= 50) {
				Direction = MegaWeaponProjectile.transform.position - gameObject.transform.position;
				Direction = Direction.normalized;
				// While within 50 units, Force gains 2 per frame and the block below takes 1, so
				// it climbs by 1 per frame.
				Force = Force + 2;
				}
			// The object will explode as soon as it touches the gravitational wave
			if(MegaWeaponDist <= 3){
			// Compares the exact name, so instances named "Asteroid(Clone)" or "Fighter(Clone)"
			// are skipped.
			if(gameObject.name == "Asteroid"){
				// Explode Asteroids
				asteroid_AI script = GetComponent<asteroid_AI>();
				script.Destroy();}
			if(gameObject.name == "Fighter"){
				// Damage/Destroy fighters
				fighter_AI script = GetComponent<fighter_AI>();
				script.Health = 0;}
			}	
		}
		// At the beginning, the gravitational beam pulls the object in based off the power set
		if(Force > 0){
			// Direction and MegaWeaponDist keep their last values, so the movement continues after
			// the beam is gone.
			if(Force < 100){
				// Example: Force 50, ForcePower 100, distance 25 gives 50 / 100 / 25 = 0.02 units
				// per frame along Direction.
				gameObject.transform.position += (Force / ForcePower/MegaWeaponDist)* Direction;
				Force --;
			} else {
				gameObject.transform.position += (1.00F/MegaWeaponDist)* Direction;
				Force --;
			}
		}
	}
}
