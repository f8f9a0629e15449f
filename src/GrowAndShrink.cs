/*
 * Makes an object pulse in scale and, if chosen, sway in rotation. Each is driven by a sine of the
 * time since the level loaded.
 */
using UnityEngine;

public class GrowAndShrink : MonoBehaviour
{

    public bool grow = true;
    private Vector3 newScale;
    private Vector3 initialScale;
    public float rate;
    public float range;

    private Vector3 newRotation;
    private Vector3 initialRotation;
    public float rateR;
    public float rangeR;
    private Quaternion newQRotation;

    public bool rotate;
    public bool rotatex;
    public bool rotatey;
    public bool rotatez;

    // Use this for initialization
    void Start()
    {
        // The updates swing the scale and rotation about these starting values.
        initialScale = transform.localScale;
        initialRotation = transform.rotation.eulerAngles;
    }

    // Update is called once per frame
    void Update()
    {
        if (grow)
        {
            newScale = initialScale;
            // All three axes get the same offset. For example, a start scale of (1,2,1) with range
            // 0.5 peaks at (1.5,2.5,1.5).
            newScale.x += Mathf.Sin(Time.timeSinceLevelLoad * rate) * range;
            newScale.y += Mathf.Sin(Time.timeSinceLevelLoad * rate) * range;
            newScale.z += Mathf.Sin(Time.timeSinceLevelLoad * rate) * range;
            transform.localScale = newScale;
        }
        if (rotate)
        {
            // Starting from initialRotation each frame keeps the swing from adding up. rangeR
            // counts as degrees because it is added to Euler angles, and axes left off keep their
            // start angle.
            newRotation = initialRotation;
            if (rotatex)
            {
                newRotation.x += Mathf.Sin(Time.timeSinceLevelLoad * rateR) * rangeR;
            }
            if (rotatez)
            {
                newRotation.z += Mathf.Sin(Time.timeSinceLevelLoad * rateR) * rangeR;
            }
            if (rotatey)
            {
                newRotation.y += Mathf.Sin(Time.timeSinceLevelLoad * rateR) * rangeR;
            }
            // Setting eulerAngles replaces the whole quaternion, so the field's earlier value has
            // no effect. The world rotation is set, matching the world rotation read in Start.
            newQRotation.eulerAngles = newRotation;
            transform.rotation = newQRotation;
        }
    }
}
