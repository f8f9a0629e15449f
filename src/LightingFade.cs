/*
 * Shrinks this object's Light range by 0.6 per frame once no object named CheckFor exists, whether
 * none was found at Start or the found object was later destroyed.
 */
using UnityEngine;

public class LightingFade : MonoBehaviour {
    public string CheckFor;
    public GameObject WaitUntilDestroyed;
    public Light LightSource;

    void Start ()
    {
        WaitUntilDestroyed = GameObject.Find(CheckFor);
        LightSource = transform.GetComponent<Light>();
    }

    // Update is called once per frame
    void Update ()
    {
        if (WaitUntilDestroyed == null)
        {
            LightSource.range = LightSource.range - .6f;
        }
	}
}
