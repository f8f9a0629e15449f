/*
 * A corvette laser bolt flying forward at 70 units per second for 1.43 seconds, about 100 units.
 * It ignores Corvettes, deals 1 damage to the Player and vanishes on any other hit.
 */
using UnityEngine;

public class enemy_CorvetteLaser : MonoBehaviour {

	void Start () {
		Destroy (gameObject, 1.43f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(new Vector3(0,0,1)*Time.deltaTime*70);
	}
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.name == "Corvette")
		{
			return;
		}
		if(col.gameObject.name == "Player")
		{
			playerHullShieldEnergy.Damage(1);
			Destroy (gameObject);
		}
		else
		{
			Destroy (gameObject);
		}
	}
}
