using UnityEngine;

public class bullet_Missile : MonoBehaviour {


	public GameObject explosion;
	public Transform target;
	public Transform lostTarget;
	private float Speed;
	public ParticleSystem trailPrefab;
	private ParticleSystem trailSee;

	private float pTimer = 14;

	void OnCollisionEnter(Collision col)
	{
		// Turns off collisions with the player for good, before destroying the missile.
		if(col.gameObject.tag == "Player")
		{
			Physics.IgnoreCollision(col.collider, collider);
			return;
		}
		if(col.gameObject.name != "Missile")
		{
			ParticleSystem[] emitters;
			emitters = trailSee.GetComponentsInChildren<ParticleSystem>();
			foreach(ParticleSystem e in emitters)
			{
				e.enableEmission = false;
			}

			if(explosion)
			{
				Instantiate(explosion, transform.position, Quaternion.identity );
			}
		}

		Destroy (gameObject);
	}
	// Use this for initialization
	void Start () {
		// A missile fired with no target, or one closer than 45 or farther than 105 units, is
		// removed at once and runs no Update.
		if(!target)
		{
			Destroy (gameObject);
			enabled = false;
		}
		else
		{
			float DistanceFromTarget = Vector3.Distance(transform.position , target.transform.position );

			if(DistanceFromTarget > 105 || DistanceFromTarget < 45)
			{
				Destroy (gameObject);
				enabled = false;
			}
			else
			{
				trailSee = Instantiate(trailPrefab, transform.position, transform.rotation) as ParticleSystem;
				// The trail goes when the missile's time is up at the latest.
				Destroy (trailSee.gameObject, pTimer);
				float shoot1 = Random.Range(-3f,0f);
				float shoot2 = Random.Range(-3f,0f);
				float shoot3 = Random.Range(-3f,0f);
				// The push aims at the target's world position scaled by 0.01 plus a random offset
				// of -3 to 0 per axis, not at the direction toward the target.
				rigidbody.AddForce(target.transform.position * 0.01f + new Vector3(shoot1,shoot2,shoot3));
			}
		}
	}
	
	// Update is called once per frame

	void Update ()
	{
		// Self-destructs after 14 seconds.
		if(pTimer <= 0)
		{
			ParticleSystem[] emitters;
			emitters = trailSee.GetComponentsInChildren<ParticleSystem>();
			foreach(ParticleSystem e in emitters)
			{
				e.enableEmission = false;
			}
			Destroy (gameObject);
		}
		else
		{
			pTimer-= 1*Time.deltaTime;
		}
		// A fixed 0.5 units per frame, so the missile's speed depends on frame rate.
		Speed = .5f;
		
		// Rolls one degree each frame for a spin effect.
		transform.Rotate (0,0 ,1);
		
		
		if(target)
		{
			transform.position = Vector3.MoveTowards(transform.position, target.transform.position, Speed);
			transform.LookAt(target);
		}
		else
		{
			// Once the target is gone, the missile homes on lostTarget instead.
			transform.position = Vector3.MoveTowards(transform.position, lostTarget.transform.position, Speed);
			transform.LookAt(lostTarget);
		}
		trailSee.transform.position = transform.position;
		
	}
}
