/*
 * Moves a freighter around six waypoints in order, from 1 to 6 and back to 1, but only while the
 * Player-tagged object is within 70 units; farther away, no step is started. Each frame starts
 * SetPath, which starts one PathN coroutine that moves a single step, so the route position lives
 * in the path and next fields. Collisions lower Health by fixed amounts chosen by the colliding
 * object's name, and Update destroys the freighter with optional explosion effects once Health
 * reaches 0.
 */
using UnityEngine;
using System.Collections;

public class freighter_AI : MonoBehaviour
{
    public float Health = 60;
    /// <summary>
    /// Units per second before the extra 0.5 factor in each PathN, so the default of 0.05 moves
    /// 0.025 units per second.
    /// </summary>
    public float moveSpeed = 0.05f;
    public float rotateSpeed = 10.0f;
    public float Player_Distance;
    private GameObject playerObject;
    public GameObject explosionShipParts;
    public GameObject explosion;
    private Vector3 scared;
    public int scaredTimer;
    /// <summary>
    /// True while heading to the current waypoint. It is cleared within 5 units, which lets SetPath
    /// advance next.
    /// </summary>
    private bool path;
    public GameObject pathN1;
    public GameObject pathN2;
    public GameObject pathN3;
    public GameObject pathN4;
    public GameObject pathN5;
    public GameObject pathN6;
    /// <summary>
    /// Starts at 6 so the first advance wraps it to 1.
    /// </summary>
    private int next = 6;

    void Start()
    {
        playerObject = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // As with the fighter, death is checked here on the frame after lethal damage, and Destroy
        // takes effect at the end of the frame.
        if (Health <= 0) {
            if (explosion)
                Instantiate(explosion, transform.position, Quaternion.identity);
            if (explosionShipParts)
                Instantiate(explosionShipParts, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }

        // Once the player is destroyed there is nothing to measure against, so the route waits.
        if (!playerObject) return;
        Player_Distance = Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position);
        // 70 units is the switch: at 69.9 a step is taken this frame, and at 70 or more none is.
        if (Player_Distance < 70.0f)
        {
            StartCoroutine(SetPath());
        }
        else {
            StopCoroutine("setPath");
            StopCoroutine("Path1");
            StopCoroutine("Path2");
            StopCoroutine("Path3");
            StopCoroutine("Path4");
            StopCoroutine("Path5");
            StopCoroutine("Path6");
        }
    }



    void OnCollisionEnter(Collision col)
    {
        // Damage is matched on exact clone names: 5 per battleship bullet, 6 per corvette missile,
        // 4 per fighter bullet and 1 per corvette laser contact. The default 60 Health survives 14
        // fighter bullets and falls to the 15th. Any other collision leaves Health unchanged.
        if (col.gameObject.name == "Enemy Battleship Bullet(Clone)") {
            Health = Health - 5f;
        }
        if (col.gameObject.name == "Enemy Corvette Missile(Clone)") {
            Health = Health - 6f;
        }
        if (col.gameObject.name == "Enemy Fighter Bullet(Clone)") {
            Health = Health - 4f;
        }
        if (col.gameObject.name == "CorvetteLaserCollision") {
            Health--;
        }

    }

    /// <summary>
    /// Advances next only when path is false, with 6 wrapping through 7 to 1, then runs one step of
    /// the matching PathN.
    /// </summary>
    IEnumerator SetPath() {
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
        yield return null;
    }
    /// <summary>
    /// One step toward pathN1: the freighter turns Time.deltaTime * 0.3 of the remaining angle and
    /// moves forward at half of moveSpeed. Path is cleared within 5 units of the waypoint.
    /// </summary>
    IEnumerator Path1()
    {
        path = true;
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(pathN1.transform.position - transform.position), Time.deltaTime * 0.3f);	//Look at Target
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime * 0.5f);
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
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime * 0.5f);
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
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime * 0.5f);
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
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime * 0.5f);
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
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime * 0.5f);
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
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime * 0.5f);
        float dist = Vector3.Distance(pathN6.transform.position, transform.position);
        if (dist <= 5.0f)
            path = false;
        yield return null;
    }
}
