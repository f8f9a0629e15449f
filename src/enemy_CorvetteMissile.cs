/*
 * A homing corvette missile that accelerates along its forward axis and slerps toward the
 * Player-tagged object, dragging a trail spawned as a separate object. A hit on anything but
 * corvettes or its sibling missiles, or 12 seconds of flight, runs DetachTrail. That stops the
 * trail's emission, spawns the explosion and destroys the missile.
 */
using UnityEngine;

public class enemy_CorvetteMissile : MonoBehaviour {

	public GameObject explosion;
	GameObject Player;

	public float maxSpeed = 20.0f;
	public float moveSpeed;
	public float damping = 0.1f;
	public float exeleration = 2.0f;
	public ParticleSystem trailPrefab;
	public ParticleSystem trailSee;
	public ParticleSystem shimmer;

	private float pTimer = 12;

	public bool setAccuracy;
	private float ACEset;

	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.name == "Corvette" || col.gameObject.name == "Enemy Corvette Missile")
		{
			return;
		}
		if(col.gameObject.name == "Player")
		{
			// The player takes 6 damage, then goes through the same detach path as any other hit.
			playerHullShieldEnergy.Damage(6);
		}
		DetachTrail();
	}

	void DetachTrail ()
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
		Destroy (gameObject);
	}

	// Use this for initialization
	void Start () {

		trailSee = Instantiate(trailPrefab, transform.position, transform.rotation) as ParticleSystem;

		Player = GameObject.FindGameObjectWithTag("Player");
	}

	// Update is called once per frame
	void Update () {

		if(!setAccuracy)
		{
			// The int overload excludes the upper bound, giving 6 to 10 and a damping of 0.6 to
			// 1.0; setting setAccuracy beforehand keeps the inspector damping.
			ACEset = Random.Range(6,11);
			damping = ACEset*.1f;

			setAccuracy = true;
		}

		if(pTimer <= 0)
		{
			DetachTrail();
		}
		else
		{
			pTimer-= 1*Time.deltaTime;
		}
		// Speed rises by 2 per second by default, reaching the 20 cap after about 10 seconds from
		// rest.
		if (maxSpeed > moveSpeed)
		{			
			moveSpeed += exeleration * Time.deltaTime;
		}

		transform.Translate(new Vector3(0,0,1)*moveSpeed*Time.deltaTime);




		if(Player)
		{
			// Look at the ship
			Quaternion rotation = Quaternion.LookRotation(Player.transform.position - transform.position);
			
			// Look at the ship little by little
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation , Time.deltaTime * damping );


			trailSee.transform.position = transform.position;
		}
	}
}
