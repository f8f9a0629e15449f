using UnityEngine;

public class bullet_Mega : MonoBehaviour {


	public ParticleSystem trailPrefab;
	private ParticleSystem trailSee;

	public GameObject explosion;

	void OnCollisionEnter(Collision col)
	{
		// Passes through the player with no effect.
		if(col.gameObject.name == "Player")
		{
			return;
		}

		if(explosion)
		{
			Instantiate(explosion, transform.position, Quaternion.identity );
		}

		// Only emission stops on the trail, so particles already spawned fade out on their own
		// instead of vanishing with the shot.
		ParticleSystem[] emitters;
		emitters = trailSee.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem e in emitters)
		{
			e.enableEmission = false;
		}

		Destroy (gameObject);
	}
	// Use this for initialization
	void Start () {

		// The trail is a separate object that follows this one in Update, and goes after the same
		// 30 seconds.
		trailSee = Instantiate(trailPrefab, transform.position, transform.rotation) as ParticleSystem;
		Destroy (gameObject, 30);
		Destroy (trailSee.gameObject, 30);
	}
	
	// Update is called once per frame
	void Update () {
		trailSee.transform.position = transform.position;
	}
}
