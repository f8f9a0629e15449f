using UnityEngine;


/// <summary>
/// Sun that tumbles slowly and explodes when weapon hits take its Health to 0 or below.
/// </summary>
public class sun_AI : MonoBehaviour
{
    public float Health = 1;
    public GameObject explosion;
    float XRot;
    float YRot;
    float ZRot;

    // Use this for initialization
    void Start()
    {
        // deltaTime in Start is the first frame's delta, so the spin per frame depends on that
        // frame's length, not on time.
        XRot = Random.Range((-1 * Time.deltaTime), (1 * Time.deltaTime));
        YRot = Random.Range((-1 * Time.deltaTime), (1 * Time.deltaTime));
        ZRot = Random.Range((-1 * Time.deltaTime), (1 * Time.deltaTime));
    }

    // Update is called once per frame
    void Update()
    {
        // This rotation is applied per frame, not scaled by time, so the spin speed follows the
        // frame rate.
        transform.Rotate(XRot, YRot, ZRot);

        if (Health <= 0) {
            if(explosion)
                Instantiate(explosion, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }

    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Bullet")
        {
            Health = Health - 4;
            // Destroyed right on the hit, so one railgun hit (4) removes a sun with the default
            // Health of 1.
            if (Health <= 0)
            {
                if (explosion)
                    Instantiate(explosion, transform.position, Quaternion.identity);
                Destroy(gameObject);
            }
        }

        if (col.gameObject.tag == "Missile")
        {
            Health = Health - 2;
            if (Health <= 0)
            {
                if (explosion)
                    Instantiate(explosion, transform.position, Quaternion.identity);
                Destroy(gameObject);
            }
        }

        if (col.gameObject.tag == "Laser")
        {
            Health = Health - .5f;
            if (Health <= 0)
            {
                if (explosion)
                    Instantiate(explosion, transform.position, Quaternion.identity);
                Destroy(gameObject);
            }
        }
    }
}
