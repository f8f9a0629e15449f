using UnityEngine;

public class enemy_FighterBullet : MonoBehaviour {


	public GameObject explosion;
	// The fighter that fired this shot; fighter_AI sets it and ignores its own shots through it.
	public GameObject Owner;
	void OnCollisionEnter(Collision col)
	{
		// Hitting the player does 4 damage. The fighter that fired it passes through, and
		// anything else gets the explosion.
		if(col.gameObject.name == "Player")
		{
			playerHullShieldEnergy.Damage(4);
			if(explosion)
			{
				Instantiate(explosion, transform.position, Quaternion.identity );
			}
			Destroy (gameObject);
			return;
		}
		if(col.gameObject == Owner)
		{
			return;
		}
		if(explosion)
		{
			Instantiate(explosion, transform.position, Quaternion.identity );
		}
		Destroy (gameObject);
		}
	// Use this for initialization
	void Start () {
		Destroy (gameObject, 5);
	}
}
