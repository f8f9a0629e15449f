using UnityEngine;

public class bullet_Railgun : MonoBehaviour {


	public GameObject explosion;

	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.name != "Player")
		{
		if(col.gameObject.name != "Bullet")
		{
			{
				if(explosion)
				{
					Instantiate(explosion, transform.position, Quaternion.identity );
				}
			}
		}
		}
		Destroy (gameObject);
		}
	// Use this for initialization
	void Start () {
		Destroy (gameObject, 9);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
