/*
 * Keeps this object on the object named "Player", updating after all Update calls each frame. It
 * either spins about its own up axis at speed degrees per second (default -10) or copies the
 * player's rotation when lockRotation is set.
 */
using UnityEngine;

public class spinToPort : MonoBehaviour
{
    public GameObject player;
    public float speed = -10.0f;
    public bool lockRotation;

    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("Player");
    }

    // Late Update is called once per frame
    void LateUpdate()
    {
        if (player) {
            transform.position = player.transform.position;
            if (!lockRotation)
            {
                this.transform.Rotate(Vector3.up, speed * Time.deltaTime);
            }
            else if (lockRotation)
                transform.rotation = player.transform.rotation;
        }
    }
}
