/*
 * Drives an enemy battleship from Update. It patrols six waypoints until the player comes within
 * 45 units or the ship is hit, then switches for good to combat steering chosen by player
 * distance. Each behaviour is a coroutine started every frame that does its whole step before its
 * only yield, so each call is in effect one frame of movement. Collisions lower Health by amounts
 * read from the weaponDamageDatabase found on the player, and at zero or below the ship spawns its
 * explosion prefabs and destroys itself. The EMP flag turns all twelve fire points off in both
 * patrol and combat.
 */
using UnityEngine;
using System.Collections;

public class battleship_AI : MonoBehaviour {
    /// <summary>
    /// Holds "Patroling" or "Aggro"; Update picks the patrol or combat coroutine from it, and once
    /// "Aggro" is set nothing here sets it back.
    /// </summary>
    public string EnemyState;
	
	private float Player_Distance;
    [Header("Enables whether EMP is Active or Not")]
    public bool EMP;
    public weaponDamageDatabase DamageDatabase;
    [Header("Main Engen Emmiter Particle System")]
    public ParticleSystem EngenEmmiterMain;
    [Header("Jet Engen Emmiter Particle System")]
    public ParticleSystem EngenEmmiterJet;
    public ParticleSystem EngenEmmiterSpray;
    [Header("Move speed in metres per second")]
    public float moveSpeed;
    [Header("The player player game object")]
    public GameObject playerObject;
    [Header("The explosion Ship Prefab")]
    public GameObject explosionShipParts;
    public GameObject explosion;
    public GameObject pathN1;
	public GameObject pathN2;
    public GameObject pathN3;
    public GameObject pathN4;
    public GameObject pathN5;
    public GameObject pathN6;
    /// <summary>
    /// True while a waypoint leg is under way; the Path coroutines clear it within 5 units of their
    /// waypoint, which lets Think choose the next one.
    /// </summary>
    [HideInInspector]
	public bool path = false;
    /// <summary>
    /// Mirrors the randomly chosen waypoint number, 1 to 6, when setPath is off.
    /// </summary>
    [HideInInspector]
    public int pathN;
    private int pathQ;
    /// <summary>
    /// When true, waypoints are visited in order 1 to 6 and round again; when false, each new leg
    /// goes to a random one.
    /// </summary>
    public bool setPath;
    [Header("Fire Point 1 Point")]
    public GameObject FirePoint1;
    [Header("Fire Point 2 Point")]
    public GameObject FirePoint2;
    [Header("Fire Point 3 Point")]
    public GameObject FirePoint3;
    [Header("Fire Point 4 Point")]
    public GameObject FirePoint4;
    [Header("Fire Point 5 Point")]
    public GameObject FirePoint5;
    [Header("Fire Point 6 Point")]
    public GameObject FirePoint6;
    [Header("Fire Point 7 Point")]
    public GameObject FirePoint7;
    [Header("Fire Point 8 Point")]
    public GameObject FirePoint8;
    [Header("Fire Point 9 Point")]
    public GameObject FirePoint9;
    [Header("Fire Point 10 Point")]
    public GameObject FirePoint10;
    [Header("Fire Point 11 Point")]
    public GameObject FirePoint11;
    [Header("Fire Point 12 Point")]
    public GameObject FirePoint12;

    [Header("Ship Health")]
    public float Health = 200f;
     [Header("Ship MaxHealth")]
    public float MaxHealth = 200f;
   
	public float damping = 6f;    
	public float rotateSpeed = 3f;
	
    [Header("Max speed at normal state")]
    public float MaxSpeed = 2.5f;
  
	/// <summary>
	/// Round-robin index; starting at 6 means the first advance wraps to 1, so the first leg heads
	/// for pathN1.
	/// </summary>
	private int next = 6;
	/// <summary>
	/// Shared steering target: ChargePlayer sets it to the player position, and the circling steps
	/// overwrite it with the nearest tagged object, keeping the old value when none is found.
	/// </summary>
	private Vector3 target;
	
    void Start() 
    {
        // If any waypoint is unassigned, all six point at the player, so patrolling turns into
        // homing on the player.
        if(!pathN1 || !pathN2 || !pathN3 || !pathN4 || !pathN5 || !pathN6){
            pathN1 = GameObject.FindGameObjectWithTag ("Player");
            pathN2 = GameObject.FindGameObjectWithTag ("Player");
            pathN3 = GameObject.FindGameObjectWithTag ("Player");
            pathN4 = GameObject.FindGameObjectWithTag ("Player");
            pathN5 = GameObject.FindGameObjectWithTag ("Player");
            pathN6 = GameObject.FindGameObjectWithTag ("Player");
        }

        

        //Damage Database Calculation Component
        GameObject temp_player;
        // Found by tag, as playerObject is below; without a player DamageDatabase stays null.
        temp_player = GameObject.FindGameObjectWithTag("Player");
        if (temp_player)
            DamageDatabase = temp_player.GetComponent<weaponDamageDatabase>();

        EnemyState = "Patroling";

        // The jet emitter stays off until a circling manoeuvre turns it on.
        EngenEmmiterJet.enableEmission = false;
        playerObject = GameObject.FindGameObjectWithTag("Player");

    }
	
	void Update() 
	{
		// The clamp runs at the top of the frame, so the combat increment below only shows up next
		// frame: with MaxSpeed 2.5 and moveSpeed 2.4 the ship moves at 2.4, rises to 2.7, and is
		// cut back to 2.5 before its next move.
		if (moveSpeed > MaxSpeed){moveSpeed = MaxSpeed;}
		
		if (Health <= 0)
		{
            if(explosion){
			    Instantiate(explosion, transform.position, Quaternion.identity);
            }
			
            if(explosionShipParts){
                Instantiate(explosionShipParts, transform.position, Quaternion.identity);
            }
			// Destroy takes effect at the end of the frame, so the rest of Update still runs this
			// frame.
			Destroy(gameObject);
		}
        
	
		
        if(playerObject){

            // Measured against a fresh tag lookup rather than playerObject; CombatThink reads this
            // value later in the same frame.
            Player_Distance = Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag ("Player").transform.position);

    
        
		    // Within 45 units the ship turns aggressive; beyond that it keeps patrolling only if
		    // it was never aggressive, so aggression is permanent.
		    if (Player_Distance < 45)
            {
                EnemyState = "Aggro";
            }
            else if (EnemyState != "Aggro")
            {
			    EnemyState = "Patroling";
            }


            if (EnemyState == "Aggro")
            {

                // CombatThink runs its body up to the yield at once, before the speed increase
                // below.
                StartCoroutine(CombatThink ());

                // Adds 0.3 per frame, so in combat the speed reaches MaxSpeed within a few frames.
                moveSpeed = moveSpeed + 0.3f;

            }

            if (EnemyState == "Patroling")
            {
                // Patrol needs all six waypoints; Start fills any gap with the player, so this
                // fails only if no player was found then.
                if (pathN1 && pathN2 && pathN3 && pathN4 && pathN5 && pathN6){
                    StartCoroutine(Think ());
                }
            }
        }

	}
	
	void OnCollisionEnter (Collision col)
    {
		// Each damaging hit also forces "Aggro", so a ship shot from beyond 45 units still
		// engages.
		if(col.gameObject.tag == "Mega")
        {
                EnemyState = "Aggro";

                Health = Health - DamageDatabase.megaDamage;
		}
		// Bullets carrying this exact object name cause no damage and no aggression.
		if(col.gameObject.tag == "Bullet" && col.gameObject.name != "Enemy Battleship Bullet") {

            EnemyState = "Aggro";

            Health = Health - DamageDatabase.railgunDamage;
			
		}
		
		if(col.gameObject.tag =="Missile") {

            EnemyState = "Aggro";

            Health = Health - DamageDatabase.missileDamage;
		}


        if(col.gameObject.tag =="Laser") {

            EnemyState = "Aggro";

            Health = Health - DamageDatabase.laserDamage;
        }
	}

	/// <summary>
	/// One patrol step. With EMP set, only the fire points are switched off and the ship does not
	/// move. Otherwise the fire points are switched on, speed creeps up by 0.5 per second, and one
	/// step is taken toward the current waypoint.
	/// </summary>
	IEnumerator Think()
	{
        if (EMP == true)
        {
            FirePoint1.SetActive(false);
            FirePoint2.SetActive(false);
            FirePoint3.SetActive(false);
            FirePoint4.SetActive(false);
            FirePoint5.SetActive(false);
            FirePoint6.SetActive(false);
            FirePoint7.SetActive(false);
            FirePoint8.SetActive(false);
            FirePoint9.SetActive(false);
            FirePoint10.SetActive(false);
            FirePoint11.SetActive(false);
            FirePoint12.SetActive(false);

        }
        else
        {
            FirePoint1.SetActive(true);
            FirePoint2.SetActive(true);
            FirePoint3.SetActive(true);
            FirePoint4.SetActive(true);
            FirePoint5.SetActive(true);
            FirePoint6.SetActive(true);
            FirePoint7.SetActive(true);
            FirePoint8.SetActive(true);
            FirePoint9.SetActive(true);
            FirePoint10.SetActive(true);
            FirePoint11.SetActive(true);
            FirePoint12.SetActive(true);

            moveSpeed = moveSpeed + 0.5f * Time.deltaTime;

            //Gets PathFind and Randomly goes from a set of points.
            //Also uses round robin : )
            if (setPath == true)
            {
                if (path == false)
                {
                    // Advances only after the previous leg has finished, so the ship keeps heading
                    // for the same waypoint until it is within 5 units of it.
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
                    // Integer Random.Range excludes its upper bound, so this yields 1 to 6; a new
                    // pick is made only when no leg is in progress.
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
        }

		yield return null;
	}

	
	/// <summary>
	/// One frame of travel toward pathN1; Path2 to Path6 do the same for their own waypoints.
	/// </summary>
	IEnumerator Path1()
	{

		path = true;
		// A Lerp factor of deltaTime*0.3 turns only a small fraction of the way each frame, which
		// gives a wide, slow turn.
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(pathN1.transform.position - transform.position), Time.deltaTime * 0.3f);
		// Translate works in local space, so the ship moves along its own nose at half moveSpeed.
		transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime * 0.5f);

        float dist;
        dist = Vector3.Distance(this.pathN1.transform.position, this.transform.position);

        // 5 units is the arrival radius; clearing path lets Think pick the next waypoint next
        // frame.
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
	/// Chooses a combat manoeuvre from the Player_Distance computed this frame in Update: over 50
	/// it charges, over 20 up to 50 it circles wide, and at 20 or less it circles close. For
	/// example, at 35 units CombatCircleP runs.
	/// </summary>
	IEnumerator CombatThink()
	{
        if (EMP == true)
        {
            FirePoint1.SetActive(false);
            FirePoint2.SetActive(false);
            FirePoint3.SetActive(false);
            FirePoint4.SetActive(false);
            FirePoint5.SetActive(false);
            FirePoint6.SetActive(false);
            FirePoint7.SetActive(false);
            FirePoint8.SetActive(false);
            FirePoint9.SetActive(false);
            FirePoint10.SetActive(false);
            FirePoint11.SetActive(false);
            FirePoint12.SetActive(false);


        }
        else
        {
            FirePoint1.SetActive(true);
            FirePoint2.SetActive(true);
            FirePoint3.SetActive(true);
            FirePoint4.SetActive(true);
            FirePoint5.SetActive(true);
            FirePoint6.SetActive(true);
            FirePoint7.SetActive(true);
            FirePoint8.SetActive(true);
            FirePoint9.SetActive(true);
            FirePoint10.SetActive(true);
            FirePoint11.SetActive(true);
            FirePoint12.SetActive(true);
            // A hit can set Aggro at any range, so distances over 50 reach this point, not only
            // distances after the 45-unit trigger.
            if (Player_Distance > 50)
            {
                StartCoroutine(ChargePlayer());
            }
            else if (Player_Distance > 20)
            {
                StartCoroutine(CombatCircleP());
            }
            else if (Player_Distance <= 20)
            {

                StartCoroutine(CloseCircleP());
            }
        }
		
		yield return null;
	}

    /// <summary>
    /// Flies at full moveSpeed while turning toward the player, and stores the player position in
    /// target for the circling steps.
    /// </summary>
    IEnumerator ChargePlayer()
    {
        target = GameObject.FindGameObjectWithTag("Player").transform.position;
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(playerObject.transform.position - transform.position), Time.deltaTime * 0.3f);
        yield return null;
    }

	
	/// <summary>
	/// Close-range step: picks the nearest "FighterAttack" object as target, then either rolls or
	/// steers, depending on where the player sits relative to the ship's right side.
	/// </summary>
	IEnumerator CloseCircleP()
	{
        EngenEmmiterJet.enableEmission = true;

        // Starting at 999 means only objects closer than 999 units can become the target.
        float dist; dist = 999f;
        foreach (GameObject g in GameObject.FindGameObjectsWithTag("FighterAttack"))
        {
            if (Vector3.Distance(g.transform.position, transform.position) < dist)
            {
                dist = Vector3.Distance(g.transform.position, transform.position);
                target = g.transform.position;
            }
        }
		dist = Vector3.Distance(target, transform.position);



		Vector3 NewlookAt = playerObject.transform.position - transform.position;
		// Angle between the ship's right axis and the direction to the player; between 20 and 90
		// degrees means the player is on the right side but not straight to the right.
		float fMyBattleShipAngle = Vector3.Angle(transform.right, NewlookAt);
		if (fMyBattleShipAngle > 20 && fMyBattleShipAngle <90)
		{
			transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
			// Rolls around its own forward axis at twice rotateSpeed degrees per second; for
			// example, rotateSpeed 3 gives 6 degrees per second.
			transform.Rotate( Vector3.forward , rotateSpeed * Time.deltaTime * 2f );
		}else{
			// In every other case it turns slowly toward the chosen target and keeps moving
			// forward.
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(target - transform.position) ,  Time.deltaTime * 0.3f);
			transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
		}
		
		
		yield return null;
	}
	
	/// <summary>
	/// Mid-range step: lights the jet, targets the nearest "EnemyLock" object within 999 units and
	/// steers toward it at full speed; if no such object exists, target keeps its last value.
	/// </summary>
	IEnumerator CombatCircleP()
	{
        EngenEmmiterJet.enableEmission = true;

        float dist; dist = 999f;
        foreach (GameObject g in GameObject.FindGameObjectsWithTag("EnemyLock"))
        {
            if (Vector3.Distance(g.transform.position, transform.position) < dist)
            {
                dist = Vector3.Distance(g.transform.position, transform.position);
                target = g.transform.position;
            }
        }
		dist = Vector3.Distance(target, transform.position);

		
		
		Vector3 NewlookAt = playerObject.transform.position - transform.position;
		float fMyBattleShipAngle = Vector3.Angle(transform.right, NewlookAt);

		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(target - transform.position) ,  Time.deltaTime * 0.3f);
		transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
		
		yield return null;
	}
}
