/*
 * Drives an enemy fighter. Each frame it checks its health, measures its distance to the
 * Player-tagged object and picks a behaviour: farther than 60 units it patrols six waypoint
 * objects, and closer it alternates between circling "FighterLock" points and diving at
 * "FighterAttack" points while firing. Every behaviour is a coroutine started anew each frame that
 * does one short step, so progress lives in the fields path, next, thinkCircle, navePoint,
 * attackPoint, attackTimer and target rather than in the coroutines. EMP suppresses both
 * behaviours, and damage per weapon tag is looked up in DamageDatabase.
 */
using System.Collections;
using UnityEngine;

public class fighter_AI : MonoBehaviour
{
    //AI variables
    public string EnemyState;
    private GameObject gunFront;
    public Rigidbody projectile;
    private float Player_Distance;
    /// <summary>
    /// Lowered by OnCollisionEnter. Update destroys the fighter on the first frame that Health is
    /// at or below 0.
    /// </summary>
    public float Health = 4;
    public float MaxHealth = 4;
    public weaponDamageDatabase DamageDatabase;

    //EMP
    public bool EMP;

    //movement variables
    private float rateOfFire = 0.2f;
    public float moveSpeed = 5;
    public GameObject[] FighterPath;
    /// <summary>
    /// Passed to AddForce for each shot spawned by FireMidGun.
    /// </summary>
    private float shotForce = 10;
    public float rotateSpeed = 5;
    /// <summary>
    /// Multiplies Time.deltaTime to give the Slerp fraction when turning toward a circle or dive
    /// target; at 6 and 60 fps, each frame covers about 10% of the remaining turn.
    /// </summary>
    public float damping = 6;

    public Transform bullet_SpawnPoint_Mid1;
    /// <summary>
    /// Stays true while FireMidGun waits out rateOfFire, so DivePlayer starts at most one shot
    /// every 0.2 s rather than one per frame.
    /// </summary>
    private bool firingMid;
    private GameObject playerObject;
    public GameObject explosionShipParts;
    public GameObject explosion;
    /// <summary>
    /// Selects the aggro phase: true circles and false dives. Each phase flips it when its
    /// attackTimer runs out.
    /// </summary>
    private bool thinkCircle = true;
    /// <summary>
    /// Seconds left in the current phase. Random.Range with int arguments excludes the maximum, so
    /// circling lasts 4 to 7 whole seconds and diving lasts 1 or 2.
    /// </summary>
    private float attackTimer;
    /// <summary>
    /// Set once CirclePlayer has chosen its FighterLock target. Clearing it at the end of a dive
    /// makes the next circle pick the nearest point again.
    /// </summary>
    private bool navePoint;
    /// <summary>
    /// Set once DivePlayer has chosen its FighterAttack target. It is cleared when a circle ends,
    /// so each dive picks a fresh point.
    /// </summary>
    private bool attackPoint;
    /// <summary>
    /// Shared by both aggro phases; it holds whichever point the current phase last selected.
    /// </summary>
    private GameObject target;
    private Vector3 diveTarget;

    public GameObject pathN1;
    public GameObject pathN2;
    public GameObject pathN3;
    public GameObject pathN4;
    public GameObject pathN5;
    public GameObject pathN6;
    public bool path;
    /// <summary>
    /// Starts at 6 so the first advance in Patroling wraps it through 7 to 1, making waypoint 1 the
    /// first leg of the ordered route.
    /// </summary>
    private int next = 6;
    /// <summary>
    /// Public copy of the randomly drawn waypoint number, written only on the random route.
    /// </summary>
    public int pathN;
    private int pathQ;
    /// <summary>
    /// When true, waypoints 1 to 6 are followed in order and then repeated. When false, a random
    /// waypoint is drawn each time the current one is reached.
    /// </summary>
    public bool setPath;

    void Start()
    {
        // If any waypoint is unassigned, all six, including the assigned ones, are pointed at the
        // Player-tagged object, so patrolling then flies at the player.
        if (!pathN1 || !pathN2 || !pathN3 || !pathN4 || !pathN5 || !pathN6)
        {
            if (GameObject.FindGameObjectWithTag("Player"))
            {
                pathN1 = GameObject.FindGameObjectWithTag("Player");
                pathN2 = GameObject.FindGameObjectWithTag("Player");
                pathN3 = GameObject.FindGameObjectWithTag("Player");
                pathN4 = GameObject.FindGameObjectWithTag("Player");
                pathN5 = GameObject.FindGameObjectWithTag("Player");
                pathN6 = GameObject.FindGameObjectWithTag("Player");
            }
        }
        GameObject go = GameObject.Find("Player");
        // Damage values come from the component on the object named "Player"; without such an
        // object they stay unset.
        if (go)
            DamageDatabase = go.GetComponent<weaponDamageDatabase>();
        playerObject = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    { 
        // Death is handled here rather than in OnCollisionEnter, so it happens on the frame after
        // the lethal hit. Destroy takes effect at the end of the frame, so the rest of this Update
        // still runs once.
        if (Health <= 0) {
            if (explosion)
                Instantiate(explosion, transform.position, Quaternion.identity);
            if (explosionShipParts)
                Instantiate(explosionShipParts, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }


        // The gate uses the object found by name in Start, while the distance below is measured to
        // the Player-tagged object, which is searched for again each frame.
        if (playerObject)
        {
            Player_Distance = Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position);
            // 60 units is the switch point: at 59.9 the fighter attacks, and at 60 or more it
            // patrols.
            if (Player_Distance < 60.0f)//Player is close, attack!!!!!!
            {
                EnemyState = "Aggro";
            }
            else
            {
                EnemyState = "Nutral";
            }

            //Behaviors
            if(EnemyState == "Nutral" && pathN1 && pathN2 && pathN3 && pathN4 && pathN5 && pathN6)
            {
                StartCoroutine(Patroling());
            }
            if (EnemyState == "Aggro")
            {
                StartCoroutine(Thinking());
            }
        }
    }

    void OnCollisionEnter(Collision col)
    {

        // FireMidGun stamps each shot with its shooter in Owner. A fighter returns early on
        // contact with its own shot, so its own fire never lowers its Health.
        enemy_FighterBullet ownerScript = col.gameObject.GetComponent<enemy_FighterBullet>();

        if (ownerScript != null)
        {
            if (ownerScript.Owner == gameObject)
                return;
        }

        // Example: with Health 4 and a railgunDamage of 2, one hit leaves 2 and a second reaches
        // 0, so Update destroys the fighter on the next frame.
        if (col.gameObject.tag == "Bullet")
        {
            Health = Health - DamageDatabase.railgunDamage;
        }

        else if (col.gameObject.tag == "Missile")
        {
            Health = Health - DamageDatabase.missileDamage;
        }

        else if (col.gameObject.tag == "Laser")
        {
            Health = Health - DamageDatabase.laserDamage;
        }

        else if (col.gameObject.tag == "Mega")
        {
            Health = Health - DamageDatabase.megaDamage;
        }
        // Anything that is not a weapon hit, ramming included, destroys the fighter.
        else
            Health = 0;
    }

    /// <summary>
    /// One patrol step. The ordered route advances next, and the random route draws a new pathQ
    /// from 1 to 6, only when path is false, meaning the previous waypoint was reached or no leg
    /// has begun. The matching PathN coroutine then moves one step.
    /// </summary>
    IEnumerator Patroling()
    {
        if (!EMP)
        {
            // Trace: with next at 6 and path false, next becomes 7 and wraps to 1. Path1 then runs
            // and keeps path true until the fighter is within 5 units of pathN1.
            if (setPath)
            {
                if (!path) {
                    next++;
                    if (next == 7)
                        next = 1;
                }
                if (next == 1)
                    StartCoroutine(Path1());
                if (next == 2)
                    StartCoroutine(Path2());
                if (next == 3)
                    StartCoroutine(Path3());
                if (next == 4)
                    StartCoroutine(Path4());
                if (next == 5)
                    StartCoroutine(Path5());
                if (next == 6)
                    StartCoroutine(Path6());
            }
            else if (!setPath)
            {
                if (!path)
                {
                    pathQ = Random.Range(1, 7);
                    pathN = pathQ;
                }
                if (pathQ == 1)
                    StartCoroutine(Path1());
                else if (pathQ == 2)
                    StartCoroutine(Path2());
                else if (pathQ == 3)
                    StartCoroutine(Path3());
                else if (pathQ == 4)
                    StartCoroutine(Path4());
                else if (pathQ == 5)
                    StartCoroutine(Path5());
                else if (pathQ == 6)
                    StartCoroutine(Path6());
            }
        }
        yield return null;
    }

    /// <summary>
    /// One frame of movement toward pathN1. The fighter turns Time.deltaTime * 0.3 of the remaining
    /// angle (about 0.5% per frame at 60 fps) and moves forward at moveSpeed units per second along
    /// its own facing. Because the turn is so slow, it can travel a wide arc before lining up. Path
    /// is cleared once within 5 units so Patroling picks the next waypoint.
    /// </summary>
    IEnumerator Path1()
    {
        path = true;
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(pathN1.transform.position - transform.position), Time.deltaTime * 0.3f);	//Look at Target
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
        float dist = Vector3.Distance(pathN1.transform.position, transform.position);
        if (dist <= 5.0f)
            path = false;
        yield return null;
    }

    /// <summary>
    /// Same step as Path1, toward pathN2.
    /// </summary>
    IEnumerator Path2()
    {
        path = true;
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(pathN2.transform.position - transform.position), Time.deltaTime * 0.3f);	//Look at Target
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
        float dist = Vector3.Distance(pathN2.transform.position, transform.position);
        if (dist <= 5.0f)
            path = false;
        yield return null;
    }

    /// <summary>
    /// Same step as Path1, toward pathN3.
    /// </summary>
    IEnumerator Path3()
    {
        path = true;
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(pathN3.transform.position - transform.position), Time.deltaTime * 0.3f);	//Look at Target
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
        float dist = Vector3.Distance(pathN3.transform.position, transform.position);
        if (dist <= 5.0f)
            path = false;
        yield return null;
    }

    /// <summary>
    /// Same step as Path1, toward pathN4.
    /// </summary>
    IEnumerator Path4()
    {
        path = true;
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(pathN4.transform.position - transform.position), Time.deltaTime * 0.3f);	//Look at Target
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
        float dist = Vector3.Distance(pathN4.transform.position, transform.position);
        if (dist <= 5.0f)
            path = false;
        yield return null;
    }

    /// <summary>
    /// Same step as Path1, toward pathN5.
    /// </summary>
    IEnumerator Path5()
    {
        path = true;
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(pathN5.transform.position - transform.position), Time.deltaTime * 0.3f);	//Look at Target
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
        float dist = Vector3.Distance(pathN5.transform.position, transform.position);
        if (dist <= 5.0f)
            path = false;
        yield return null;
    }

    /// <summary>
    /// Same step as Path1, toward pathN6.
    /// </summary>
    IEnumerator Path6()
    {
        path = true;
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(pathN6.transform.position - transform.position), Time.deltaTime * 0.3f);	//Look at Target
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
        float dist = Vector3.Distance(pathN6.transform.position, transform.position);
        if (dist <= 5.0f)
            path = false;
        yield return null;
    }

    /// <summary>
    /// Runs one step of the phase chosen by thinkCircle and waits for that step to finish. The two
    /// checks are separate ifs, so if the circle step flips thinkCircle, the dive step runs in the
    /// same call.
    /// </summary>
    IEnumerator Thinking()
    {
        if (!EMP)
        {
            if (thinkCircle)
            {
                StopCoroutine("DivePlayer");
                yield return StartCoroutine(CirclePlayer());
            }
            if (!thinkCircle)
            {
                StopCoroutine("CirclePlayer");
                yield return StartCoroutine(DivePlayer());
            }
        }
        yield return null;
    }

    /// <summary>
    /// The first call picks the nearest FighterLock object and draws attackTimer. Later calls turn
    /// toward that object, fly forward and count attackTimer down in seconds. At 0 the step clears
    /// attackPoint and thinkCircle, handing control to DivePlayer.
    /// </summary>
    IEnumerator CirclePlayer()
    {
        if (!navePoint) {
            attackTimer = Random.Range(4, 8);
            float dist = 999;
            // Nearest-point search: dist starts at 999, so only points closer than 999 units can
            // be chosen, and if none is, target keeps the value it had.
            GameObject[] navPoints = GameObject.FindGameObjectsWithTag("FighterLock");
            foreach (GameObject g in navPoints)
            {
                if (Vector3.Distance(g.transform.position, transform.position) < dist)
                {
                    dist = Vector3.Distance(g.transform.position, transform.position);
                    target = g;
                }
            }
            dist = Vector3.Distance(target.transform.position, transform.position);
            navePoint = true;
        }
        else if (navePoint) {
            Quaternion rotation = Quaternion.LookRotation(target.transform.position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);	//Look at Target
            transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
            attackTimer -= 1 * Time.deltaTime;
        }
        if (attackTimer <= 0) 
        {
            attackPoint = false;
            thinkCircle = false;
        }
        yield return null;
    }//CIRCLE PLAYER

    /// <summary>
    /// Dive phase: picks the nearest FighterAttack point and a 1 or 2 second timer, then flies at
    /// that point. When the timer ends, it sets thinkCircle and clears navePoint so the next circle
    /// selects a new FighterLock point.
    /// </summary>
    IEnumerator DivePlayer()
    {
        if (!attackPoint) {
            attackTimer = Random.Range(1, 3);
            float dist = 999;
            GameObject[] attackPoints = GameObject.FindGameObjectsWithTag("FighterAttack");
            foreach (GameObject g in attackPoints)
            {
                if (Vector3.Distance(g.transform.position, transform.position) < dist)
                {
                    dist = Vector3.Distance(g.transform.position, transform.position);
                    target = g;
                }
            }
            dist = Vector3.Distance(target.transform.position, transform.position);
            attackPoint = true;
        }
        else if (attackPoint) 
        {
            Quaternion rotation = Quaternion.LookRotation(target.transform.position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);	//Look at Target
            transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
            attackTimer -= 1 * Time.deltaTime;
        }
        if (attackTimer <= 0)
        {
            thinkCircle = true;
            navePoint = false;
        }

        // Fires whenever no earlier shot is still waiting. Waiting on FireMidGun makes this step
        // last rateOfFire seconds when it fires.
        if (!firingMid)
        {
            yield return StartCoroutine(FireMidGun());
        }

        yield return null;
    }//DIVE PLAYER

    /// <summary>
    /// Spawns projectile at the mid spawn point and records this fighter as Owner so
    /// OnCollisionEnter ignores the shot. It pushes the shot along the spawn point's forward axis
    /// with shotForce, then keeps firingMid set for rateOfFire to space the shots.
    /// </summary>
    IEnumerator FireMidGun()
    {
        firingMid = true;
        Rigidbody shot = Instantiate(projectile, bullet_SpawnPoint_Mid1.position, bullet_SpawnPoint_Mid1.rotation) as Rigidbody;
        enemy_FighterBullet bullet_properties = shot.transform.GetComponent<enemy_FighterBullet>();
        bullet_properties.Owner = this.gameObject;
        shot.AddForce(bullet_SpawnPoint_Mid1.forward * shotForce);
        yield return new WaitForSeconds(rateOfFire);
        firingMid = false;
    }

}
