/*
 * Gives a large asteroid a random size and height at Start and spins it slowly each frame. Weapon
 * hits, told apart by tag, subtract the damage values held in DamageDatabase. As soon as Health
 * drops to 0 or below inside the collision handler, the asteroid is destroyed with an optional
 * explosion.
 */
using UnityEngine;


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
        // DamageDatabase is read once here from the object named "Player", and every later hit
        // uses it.
        GameObject go = GameObject.Find("Player");
        DamageDatabase = go.GetComponent<weaponDamageDatabase>();
        // Each axis scales independently between 5 and 10, so the asteroid is usually stretched,
        // for example 6 × 9 × 7.
        XScale = Random.Range(5f, 10f);
        YScale = Random.Range(5f, 10f);
        ZScale = Random.Range(5f, 10f);
        // Random.Range uses its int overload here, so the height is a whole number from -5 to 4.
        // It replaces the placed y position, while x and z are kept.
        YPos = Random.Range(-5, 5);

        // Spin in degrees per second, up to 1 on each axis.
        XRot = Random.Range(-1f, 1f);
        YRot = Random.Range(-1f, 1f);
        ZRot = Random.Range(-1f, 1f);
        transform.position = new Vector3(transform.position.x, YPos, transform.position.z);
        transform.localScale = new Vector3(XScale, YScale, ZScale);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(XRot * Time.deltaTime, YRot * Time.deltaTime, ZRot * Time.deltaTime);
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
        // Health is checked right after the hit, so destruction happens in the same physics step
        // instead of on the next frame. Tags other than the four weapons leave Health unchanged.
        if (Health <= 0) {
            if (explosion)
                Instantiate(explosion, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }


    }
}
