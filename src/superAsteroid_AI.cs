using UnityEngine;


/// <summary>
/// Large asteroid with a random size and height, damaged by the values in the player's weapon
/// damage table.
/// </summary>
public class superAsteroid_AI : MonoBehaviour
{
    public float Health = 200;
    public float MaxHealth = 200;
    public GameObject explosion;
    float XRot;
    float YRot;
    float ZRot;
    float YPos;
    float XScale;
    float YScale;
    float ZScale;
    public weaponDamageDatabase DamageDatabase;


    // Use this for initialization
    void Start()
    {
        GameObject go = GameObject.Find("Player");
        DamageDatabase = go.GetComponent<weaponDamageDatabase>();
        XScale = Random.Range(5f, 10f);
        YScale = Random.Range(5f, 10f);
        ZScale = Random.Range(5f, 10f);
        // Integer Random.Range excludes 5, so Y is a whole number from -5 to 4.
        YPos = (float)Random.Range(-5, 5);

        // Spin per frame comes from the first frame's delta and does not scale with time
        // afterward.
        XRot = Random.Range((-1 * Time.deltaTime), (1 * Time.deltaTime));
        YRot = Random.Range((-1 * Time.deltaTime), (1 * Time.deltaTime));
        ZRot = Random.Range((-1 * Time.deltaTime), (1 * Time.deltaTime));
        transform.position = new Vector3(transform.position.x, YPos, transform.position.z);
        transform.localScale = new Vector3(XScale, YScale, ZScale);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(XRot, YRot, ZRot);
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Bullet")
        {
            Health = Health - DamageDatabase.railgunDamage;
        }

        if (col.gameObject.tag == "Missile")
        {
            Health = Health - DamageDatabase.missileDamage;
        }

        if (col.gameObject.tag == "Laser")
        {
            Health = Health - DamageDatabase.laserDamage;
        }

        if (col.gameObject.tag == "Mega")
        {
            Health = Health - DamageDatabase.megaDamage;
        }
        if (Health <= 0) {
            if (explosion)
                Instantiate(explosion, transform.position, Quaternion.identity);
            if (explosion)
                Instantiate(explosion, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }


    }
}
