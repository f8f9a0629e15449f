using UnityEngine;

public class ShieldGenerator : MonoBehaviour{	
	public GameObject explosion;

	public weaponDamageDatabase DamageDatabase;

	//This script controls the health of shield generators. 
	public float Health = 100;
	public float MaxHealth = 100;

	// Finds the player's damage database to read the weapon stats
	void Start () {
		// Needs a scene object named exactly "Player" with a weaponDamageDatabase. Without it,
		// Start throws and every hit below throws too.
		GameObject go = GameObject.Find("Player");
		DamageDatabase = go.GetComponent<weaponDamageDatabase> ();
	}

	// Applies damage to shield generators as well as the explosion if they are destroyed 
	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag == "Bullet"){Health -= DamageDatabase.railgunDamage;}
		if(col.gameObject.tag == "Missile"){Health -= DamageDatabase.missileDamage;}
		if(col.gameObject.tag == "Laser"){Health -= DamageDatabase.laserDamage;}
		if(col.gameObject.tag == "Mega"){Health -= DamageDatabase.megaDamage;}
		// Health is checked after each hit, so one hit can push it below zero. Once destroyed,
		// this generator's reference reads as null in dreadnaught_AI.
		if(Health <= 0){
			// Spawns an explosion on the position of the shield 
			if (explosion)
				Instantiate(explosion, transform.position, Quaternion.identity);  
					
			//Destroy the generator after being destroyed 
			Destroy (gameObject);}
	}
}
