using UnityEngine;

public class bullet_Laser : MonoBehaviour {


	public GameObject explosion;

	void OnCollisionEnter(Collision col)
	{
		// Objects named Player or Bullet make no explosion, but the laser is destroyed on every
		// collision all the same.
		if(col.gameObject.name != "Player")
		{
		if(col.gameObject.name != "Bullet")
		{
		Destroy (gameObject);
		
		if(explosion)
		{
			Instantiate(explosion, transform.position, Quaternion.identity );
		}
		}
		}
		Destroy (gameObject);
		}
	// Use this for initialization
	void Start () {
		// Lasers expire one second after firing.
		Destroy (gameObject, 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
