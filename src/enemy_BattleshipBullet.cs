/*
 * A battleship shell that lives 5 seconds and deals 10 damage to the Player. It passes through
 * objects named Battleship and explodes and disappears on anything else.
 */
using UnityEngine;

public class enemy_BattleshipBullet : MonoBehaviour {


	public GameObject explosion;
	public GameObject Owner;
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.name == "Player")
		{
			playerHullShieldEnergy.Damage(10);
			if(explosion)
			{
				Instantiate(explosion, transform.position, Quaternion.identity );
			}
			Destroy (gameObject);
			return;
		}
		// Returning here keeps the shell alive and flying.
		if(col.gameObject.name == "Battleship")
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
