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
        // Spin in degrees per second, up to 1 on each axis.
        XRot = Random.Range(-1f, 1f);
        YRot = Random.Range(-1f, 1f);
        ZRot = Random.Range(-1f, 1f);
    }

    // Update is called once per frame
    void Update()
    {
        // Scaled by the frame's time, so the spin speed does not follow the frame rate.
        transform.Rotate(XRot * Time.deltaTime, YRot * Time.deltaTime, ZRot * Time.deltaTime);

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
                enabled = false;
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
                enabled = false;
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
                enabled = false;
            }
        }
    }
}
