/*
 * Drives an enemy corvette that patrols six waypoints and engages the player within 150 units, or
 * at any range once it has lost health. In combat, Think picks one behaviour per frame by
 * distance: approach, hold position, back away or fly past, with backing away also chosen under 20
 * health at close range. A timer in Update alternates a 6-second uncharged phase with a 9-second
 * charged phase. Only while charged and roughly facing the player do the hold and back-off steps
 * spawn a laser and start the mid gun, which waits out laserTimming before firing projectiles
 * every rateOfFire seconds. Behaviours are coroutines that do one frame's work before yielding.
 */
using UnityEngine;
using System.Collections;

public class corvette_AI : MonoBehaviour {
	private GameObject gunFront;
	/// <summary>
	/// Rigidbody prefab that FireMidGun spawns at bullet_SpawnPoint_Mid1.
	/// </summary>
	public Rigidbody projectile;
    private float Player_Distance;
    public bool EMP;
    public weaponDamageDatabase DamageDatabase;

    /// <summary>
    /// Public copy of Player_Distance, taken in Update before the distance is recomputed, so it
    /// holds the previous frame's value.
    /// </summary>
    public float PlayerDistance;
    [Header("Shoot Point 1 Point")]
    public Transform bullet_SpawnPoint_Mid1;
    [Header("Main Engen Emmiter Particle System")]
    public ParticleSystem engen1;
    [Header("Jet Engen Emmiter Particle System")]
    public ParticleSystem engen2;
    [Header("Revers Engen Emmiter Particle System")]
    public ParticleSystem engenR1;
    public ParticleSystem engenR2;
    [Header("The laser start point of the prefab")]
    public GameObject laserStartPoint;
    /// <summary>
    /// The active laser instance; Update pins it to laserStartPoint and removes it after its
    /// particles fade.
    /// </summary>
    private GameObject laserOBJ;
    [Header("Laser Prefab")]
    public GameObject laserPrefab;
    /// <summary>
    /// True during the 9-second phase in which the laser may be spawned and the mid gun may fire.
    /// </summary>
    private bool charged = false;

    /// <summary>
    /// Set while FireMidGun waits between shots, so no second firing coroutine starts during that
    /// wait.
    /// </summary>
    private bool firingMid = false;
    private GameObject playerObject;
    [Header("The explosion Ship Prefab")]
    public GameObject explosionShipParts;
    public GameObject explosion;

	private Vector3 target;

    public GameObject pathN1;
	public GameObject pathN2;
    public GameObject pathN3;
    public GameObject pathN4;
    public GameObject pathN5;
    public GameObject pathN6;
	
	/// <summary>
	/// True while a waypoint leg is under way; the Path coroutines clear it within 5 units of their
	/// waypoint.
	/// </summary>
	public bool path = false;
    public int pathN;
    private int pathQ;
    /// <summary>
    /// When true, waypoints are visited in order 1 to 6; when false, each new leg goes to a random
    /// one.
    /// </summary>
    public bool setPath;

    [Header("The Ship Health")]
	public float Health = 100;
	public float MaxHealth = 100;
	
	/// <summary>
	/// Seconds of aiming left before the mid gun fires; FireMidGun counts it down, and the
	/// approach, fly-past and off-target back-off steps reset it to 3.
	/// </summary>
	private float laserTimming = 3f;
	/// <summary>
	/// Countdown of the current charge phase; it starts at 6 with charged false.
	/// </summary>
	private float chargeing = 6f;
	/// <summary>
	/// Seconds the laser's particles get to fade before the laser object is destroyed.
	/// </summary>
	private float destroyParticle = 2f;
    [Header("Reverce Speed of the Corvette")]
	public float reverceSpeed = 1f;
    [Header("Rate of Fire of the Corvette")]
    public float rateOfFire = 0.8f;
    [Header("Move Speed of the Corvette")]
    public float moveSpeed = 5f;
	public float rotateSpeed = 5f;
	
	/// <summary>
	/// Round-robin index; starting at 6 makes the first advance wrap to 1.
	/// </summary>
	private int next = 6;
	
	void Start () 
    {

        // Missing waypoints are all replaced by the player, but only if a player exists; otherwise
        // they stay unassigned and Patrole is never started.
        if (!pathN1 || !pathN2 || !pathN3 || !pathN4 || !pathN5 || !pathN6)
        {
            if (GameObject.FindGameObjectWithTag("Player") == true)
            {
                pathN1 = GameObject.FindGameObjectWithTag("Player");
                pathN2 = GameObject.FindGameObjectWithTag("Player");
                pathN3 = GameObject.FindGameObjectWithTag("Player");
                pathN4 = GameObject.FindGameObjectWithTag("Player");
                pathN5 = GameObject.FindGameObjectWithTag("Player");
                pathN6 = GameObject.FindGameObjectWithTag("Player");
            }
        }
    

        //Damage Database Calculation Component
        GameObject temp_player;
        temp_player = GameObject.FindGameObjectWithTag("Player");
        if (temp_player)
            DamageDatabase = temp_player.GetComponent<weaponDamageDatabase>();

        // All engine emitters start off; the behaviour steps light the forward or the reverse
        // ones.
        engen1.enableEmission = false;
        engen2.enableEmission = false;
        engenR1.enableEmission = false;
        engenR2.enableEmission = false;


        playerObject = GameObject.FindGameObjectWithTag("Player");

    }
	
	void Update () 
    {
		if (laserOBJ != null)
		{
			// Keeps the laser attached to its start point, rotation included, as the ship moves.
			laserOBJ.transform.position = laserStartPoint.transform.position;
			laserOBJ.transform.rotation = laserStartPoint.transform.rotation;
		}
        PlayerDistance = Player_Distance;
		if(Health <= 0){
            // Emission is stopped before the ship is destroyed, and the laser object follows once
            // its particles have had destroyParticle seconds to fade.
            if (laserOBJ != null)
            {
                    ParticleSystem[] ps = laserOBJ.GetComponentsInChildren<ParticleSystem>();
                    foreach (ParticleSystem p in ps)
                    {
                        p.enableEmission = false;
                    }
                    Destroy(laserOBJ, destroyParticle);
            }
            if(explosion){
				Instantiate(explosion, transform.position, transform.rotation);
			}
            if(explosionShipParts){
				Instantiate(explosionShipParts, transform.position, transform.rotation);
			}
			// Destroy takes effect at the end of the frame, so the rest of Update still runs this
			// frame.
			Destroy(gameObject);
		}



            if(playerObject) {

               

                Player_Distance = Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position);

                // Any damage leaves Health below MaxHealth, so a corvette that has been hit
                // engages at any range from then on.
                if(Player_Distance < 150 || Health < MaxHealth)
                {
                    StartCoroutine(Think());
                }
                else
                {
                    if (pathN1 && pathN2 && pathN3 && pathN4 && pathN5 && pathN6)
                    {
                        StartCoroutine(Patrole());
                    }
                }

            }


            // Worked cycle: 6 s uncharged, then 9 s charged, then 6 s uncharged again; each switch
            // happens on the first frame the countdown reaches zero.
            chargeing -= 1 * Time.deltaTime;
            if (chargeing <= 0 && charged == false)
            {
                destroyParticle = 2;
                chargeing = 9;
				charged = true;
            }
            else if (chargeing <= 0 && charged == true)
            {
                chargeing = 6;
                charged = false;
            }

            // Once uncharged, the laser stops emitting and is destroyed after destroyParticle
            // seconds, about 120 frames at 60 fps for the 2-second value.
            if (laserOBJ != null && charged == false)
            {
                ParticleSystem[] ps = laserOBJ.GetComponentsInChildren<ParticleSystem>();
                foreach (ParticleSystem p in ps)
                {
                    p.enableEmission = false;
                }
                if (destroyParticle <= 0)
                {
                    Destroy(laserOBJ);


                }
                else
                {
                    destroyParticle -= 1 * Time.deltaTime;
                }
            }

	   }


	
	void OnCollisionEnter (Collision col)
    {

		// Any "Bullet"-tagged object deals railgun damage here, whatever its name.
		if(col.gameObject.tag == "Bullet") {

            Health = Health - DamageDatabase.railgunDamage;
			
		}
		
		if(col.gameObject.tag =="Missile") {

            Health = Health - DamageDatabase.missileDamage;
		}


        if(col.gameObject.tag =="Laser") {

            Health = Health - DamageDatabase.laserDamage;
		}
		
		if(col.gameObject.tag =="Mega") {

            Health = Health - DamageDatabase.megaDamage;
		}
	}

    /// <summary>
    /// One patrol step that chooses waypoints by round robin or random pick, with no fire point or
    /// speed changes.
    /// </summary>
    IEnumerator Patrole()
    {


        //Gets PathFind and Randomly goes from a set of points.
        //Also uses round robin : )
        if (setPath == true)
        {
            if (path == false)
            {
                // Advances only after the current leg has ended within 5 units of its waypoint.
                next += 1;
                if (next == 7)
                {
                    next = 1;

                }
            }


            if (next == 1)
            {
                StartCoroutine(Path1());
            }

            if (next == 2)
            {
                StartCoroutine(Path2());
            }

            if (next == 3)
            {
                StartCoroutine(Path3());
            }

            if (next == 4)
            {
                StartCoroutine(Path4());
            }

            if (next == 5)
            {
                StartCoroutine(Path5());
            }

            if (next == 6)
            {
                StartCoroutine(Path6());
            }
        }
        else
        {

            if (path == false)
            {
                // Integer Random.Range excludes its upper bound, so this gives 1 to 6.
                pathQ = Random.Range(1, 7);
                pathN = pathQ;
            }

            if (pathQ == 1)
            {
                StartCoroutine(Path1());
            }
            else if (pathQ == 2)
            {
                StartCoroutine(Path2());
            }
            else if (pathQ == 3)
            {
                StartCoroutine(Path3());
            }
            else if (pathQ == 4)
            {
                StartCoroutine(Path4());
            }
            else if (pathQ == 5)
            {
                StartCoroutine(Path5());

            }
            else if (pathQ == 6)
            {
                StartCoroutine(Path6());
            }
        }

        yield return null;
    }

    /// <summary>
    /// One frame of travel toward pathN1 at half moveSpeed with a slow turn; Path2 to Path6 repeat
    /// this for the other waypoints, and each one clears path within 5 units.
    /// </summary>
    IEnumerator Path1()
    {

        path = true;
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(pathN1.transform.position - transform.position), Time.deltaTime * 0.3f);
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime * 0.5f);

        float dist;
        dist = Vector3.Distance(this.pathN1.transform.position, this.transform.position);

        if (dist <= 5)
        {
            path = false;

        }
        yield return null;
    }

    IEnumerator Path2()
    {

        path = true;

        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(pathN2.transform.position - transform.position), Time.deltaTime * 0.3f);
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime * 0.5f);

        float dist;
        dist = Vector3.Distance(this.pathN2.transform.position, this.transform.position);


        if (dist <= 5)
        {
            path = false;

        }
        yield return null;
    }

    IEnumerator Path3()
    {
        path = true;

        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(pathN3.transform.position - transform.position), Time.deltaTime * 0.3f);
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime * 0.5f);

        float dist;
        dist = Vector3.Distance(this.pathN3.transform.position, this.transform.position);


        if (dist <= 5)
        {
            path = false;

        }
        yield return null;
    }

    IEnumerator Path4()
    {

        path = true;

        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(pathN4.transform.position - transform.position), Time.deltaTime * 0.3f);
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime * 0.5f);

        float dist;
        dist = Vector3.Distance(this.pathN4.transform.position, this.transform.position);


        if (dist <= 5)
        {
            path = false;

        }
        yield return null;
    }

    IEnumerator Path5()
    {

        path = true;

        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(pathN5.transform.position - transform.position), Time.deltaTime * 0.3f);
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime * 0.5f);

        float dist;
        dist = Vector3.Distance(this.pathN5.transform.position, this.transform.position);


        if (dist <= 5)
        {
            path = false;

        }
        yield return null;
    }

    IEnumerator Path6()
    {

        path = true;

        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(pathN6.transform.position - transform.position), Time.deltaTime * 0.3f);
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime * 0.5f);

        float dist;
        dist = Vector3.Distance(this.pathN6.transform.position, this.transform.position);


        if (dist <= 5)
        {
            path = false;

        }
        yield return null;
    }


    /// <summary>
    /// With EMP set, nothing happens, so the ship neither moves nor fires. Otherwise the distance
    /// bands are checked in order: over 100 approach, over 80 up to 100 hold, then over 50 up to 80
    /// or Health below 20 back off, and otherwise fly past.
    /// </summary>
    IEnumerator Think()
    {
        if (EMP == true)
        {

        }
        else
        {
            if (Player_Distance > 100)
            {
                StartCoroutine(ReadyGun());
            }
            else if (Player_Distance <= 100 && Player_Distance > 80)
            {
                StartCoroutine(StandGround());
            }
            else if (Player_Distance <= 80 && Player_Distance > 50 || Health < 20)
            {
                // && binds tighter than ||, and earlier branches catch every distance over 80, so
                // low health only matters within 80 units: at 30 units with 15 health the ship
                // backs off instead of passing by.
                StartCoroutine(BackOff());
            }
            else if (Player_Distance <= 50)
            {
                StartCoroutine(PassBy());
            }
            else
            {

                laserTimming = 3f;
            }
        }
		yield return null;
	}
	/// <summary>
	/// Approaches with the forward engines lit, turns toward the player at rotateSpeed, and
	/// restores the full 3-second aim delay.
	/// </summary>
	IEnumerator ReadyGun()
	{
		engen1.enableEmission = true;
        engen2.enableEmission = true;
        engenR1.enableEmission = false;
        engenR2.enableEmission = false;
		laserTimming = 3;
		// A Lerp factor of deltaTime*rotateSpeed turns much faster than the 0.3 factor used on
		// patrol.
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(playerObject.transform.position - transform.position), Time.deltaTime * rotateSpeed);
		transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
		
		yield return null;
	}
	/// <summary>
	/// Reverses away at reverceSpeed while keeping its nose on the player.
	/// </summary>
	IEnumerator BackOff()
	{
		engen1.enableEmission = false;
		engen2.enableEmission = false;
        engenR1.enableEmission = true;
        engenR2.enableEmission = true;
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(playerObject.transform.position - transform.position), Time.deltaTime * rotateSpeed);
		transform.Translate(-Vector3.forward * reverceSpeed * Time.deltaTime);
		
		Vector3 NewlookAt = playerObject.transform.position - transform.position;
		// An angle of 90 degrees or less from forward means the player is in the front half.
		float fMyCorvetteAngle = Vector3.Angle(transform.forward, NewlookAt);
		if (fMyCorvetteAngle <= 90 && charged == true)
		{	
			
			// Only one laser exists at a time; spawning it resets its fade time to 2 seconds.
			if (laserOBJ == null)
			{
				laserTimming = 3;
				laserOBJ = Instantiate(laserPrefab, laserStartPoint.transform.position, laserStartPoint.transform.rotation) as GameObject;
				destroyParticle = 2;
			}
			if(firingMid == false)
			{ 
				StartCoroutine(FireMidGun());
			}
		}else{
			// Facing away restarts the aim delay, so the gun needs another 3 seconds facing the
			// player before it fires.
			laserTimming = 3;
		}

		yield return null;
	}
	
	/// <summary>
	/// Fly-past step: fades out and removes any laser, lights the forward engines and resets the
	/// aim delay.
	/// </summary>
	IEnumerator PassBy()
	{
        if (laserOBJ != null)
        {
            ParticleSystem[] ps = laserOBJ.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem p in ps)
            {
                p.enableEmission = false;
            }
            if (destroyParticle <= 0)
            {
                Destroy(laserOBJ);


            }
            else
            {
                destroyParticle -= 1 * Time.deltaTime;
            }
        }
        engen1.enableEmission = true;
        engen2.enableEmission = true;
        engenR1.enableEmission = false;
        engenR2.enableEmission = false;
		laserTimming = 3;
		// Turns toward the player at full speed, so the ship passes close by it.
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(playerObject.transform.position - transform.position), Time.deltaTime * rotateSpeed);
		transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
		
		yield return null;
	}
	
	/// <summary>
	/// Holds position with all engines off and only turns toward the player; it fires under the
	/// same facing and charge rule as BackOff.
	/// </summary>
	IEnumerator StandGround()
	{
		engen1.enableEmission = false;
		engen2.enableEmission = false;
        engenR1.enableEmission = false;
        engenR2.enableEmission = false;
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(playerObject.transform.position - transform.position), Time.deltaTime * rotateSpeed);
		
		
		Vector3 NewlookAt = playerObject.transform.position - transform.position;
		float fMyCorvetteAngle = Vector3.Angle(transform.forward, NewlookAt);
		if (fMyCorvetteAngle <= 90 && charged == true)
		{	
			
			if (laserOBJ == null)
			{
				laserTimming = 3;
				laserOBJ = Instantiate(laserPrefab, laserStartPoint.transform.position, laserStartPoint.transform.rotation) as GameObject;
				destroyParticle = 2;
			}
			if(firingMid == false)
			{ 
				StartCoroutine(FireMidGun());
			}
		}
			
		yield return null;
	}
	
	/// <summary>
	/// Called once per frame while firing is allowed. Each call that does not fire takes deltaTime
	/// off laserTimming, so about 3 seconds of aiming pass before the first shot. After that
	/// laserTimming stays at or below 0, and shots follow about every rateOfFire seconds, for
	/// example every 0.8 seconds.
	/// </summary>
	IEnumerator FireMidGun () {

		if (laserTimming <= 0){
		firingMid = true;
		Rigidbody shot = Instantiate(projectile, bullet_SpawnPoint_Mid1.position, bullet_SpawnPoint_Mid1.rotation) as Rigidbody; 
		// firingMid stays true through this wait, which keeps BackOff and StandGround from
		// starting another FireMidGun.
		yield return new WaitForSeconds(rateOfFire);
		firingMid = false;
		}
		else
		{
			laserTimming -= 1 * Time.deltaTime;
		}
	}
}
