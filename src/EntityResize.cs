/*
 * Shrinks the attached object toward a small target scale while it touches any of twelve assigned
 * box objects, and eases it back toward a larger target once contact with that box ends. The
 * collision callbacks only set two flags. Update reads those flags each frame and moves the
 * transform's localScale toward the chosen target, so no scaling happens before the first contact
 * with a listed box.
 */
using UnityEngine;

public class EntityResize : MonoBehaviour
{
    /// <summary>
    /// Multiplier on the scale captured in Start; at 1 the starting scale and both targets come
    /// straight from the scale set in the editor.
    /// </summary>
    private int startSize = 1;

    public GameObject Box1;
    public GameObject Box2;
    public GameObject Box3;
    public GameObject Box4;
    public GameObject Box5;
    public GameObject Box6;
    public GameObject Box7;
    public GameObject Box8;
    public GameObject Box9;
    public GameObject Box10;
    public GameObject Box11;
    public GameObject Box12;
    /// <summary>
    /// Target used after contact ends: 0.55 of the base scale, e.g. base (2,2,2) gives
    /// (1.1,1.1,1.1).
    /// </summary>
    private Vector3 OriginaltargetScale;
    /// <summary>
    /// Target used during contact: 0.3 of the base scale, e.g. base (2,2,2) gives (0.6,0.6,0.6).
    /// </summary>
    private Vector3 ShrunkentargetScale;

    private Vector3 baseScale;
    private int currScale;

    // Choose speed
    public float speed = 2.0f;

    /// <summary>
    /// The collision handlers set at most one of these two flags true; both stay false until the
    /// first matching collision, so Update leaves the scale alone until then.
    /// </summary>
    private bool SettoOriginalSize;
    private bool SettoShrunkenSize;

    void Start()
    {
        // Captured once, so both targets stay fixed relative to the editor scale and do not drift
        // as the object is resized later.
        baseScale = transform.localScale;
        transform.localScale = baseScale * startSize;
        currScale = startSize;

        // Both targets are computed only here, so changing startSize at runtime does not move
        // them.
        OriginaltargetScale = baseScale * startSize * 0.55f;
        ShrunkentargetScale = baseScale * startSize * 0.3f;
    }

    void Update()
    {
        // Logs both flags every frame, before either branch runs.
        print(SettoOriginalSize);
        print(SettoShrunkenSize);
        
        if (SettoOriginalSize)
        {
            print("Original");
            // Lerp with t = speed * deltaTime covers a fraction of the remaining gap each frame,
            // so the scale approaches the target smoothly without exactly reaching it; at speed 2
            // and 60 fps, t is about 0.033, closing roughly 3% of the gap per frame.
            transform.localScale = Vector3.Lerp(transform.localScale, OriginaltargetScale, speed * Time.deltaTime);
        }

        else if (SettoShrunkenSize)
        {
            print("Shrunken");
            transform.localScale = Vector3.Lerp(transform.localScale, ShrunkentargetScale, speed * Time.deltaTime);
        }
    }

    void OnCollisionEnter(Collision col)
    {
        Debug.Log("hit");

        // Each box check is independent and all twelve set the same flags, so touching any one
        // listed box switches to the shrunken target.
        if (col.gameObject == Box1)
        {
            SettoOriginalSize = false;
            SettoShrunkenSize = true;
        }

        if (col.gameObject == Box2)
        {
            SettoOriginalSize = false;
            SettoShrunkenSize = true;
        }

        if (col.gameObject == Box3)
        {
            SettoOriginalSize = false;
            SettoShrunkenSize = true;
        }

        if (col.gameObject == Box4)
        {
            SettoOriginalSize = false;
            SettoShrunkenSize = true;
        }

        if (col.gameObject == Box5)
        {
            SettoOriginalSize = false;
            SettoShrunkenSize = true;
        }

        if (col.gameObject == Box6)
        {
            SettoOriginalSize = false;
            SettoShrunkenSize = true;
        }

        if (col.gameObject == Box7)
        {
            SettoOriginalSize = false;
            SettoShrunkenSize = true;
        }

        if (col.gameObject == Box8)
        {
            SettoOriginalSize = false;
            SettoShrunkenSize = true;
        }

        if (col.gameObject == Box9)
        {
            SettoOriginalSize = false;
            SettoShrunkenSize = true;
        }

        if (col.gameObject == Box10)
        {
            SettoOriginalSize = false;
            SettoShrunkenSize = true;
        }

        if (col.gameObject == Box11)
        {
            SettoOriginalSize = false;
            SettoShrunkenSize = true;
        }

        if (col.gameObject == Box12)
        {
            SettoOriginalSize = false;
            SettoShrunkenSize = true;
        }
    }

    /// <summary>
    /// Leaving any listed box switches to the larger target even if another listed box is still
    /// touching, since no count of current contacts is kept.
    /// </summary>
    void OnCollisionExit(Collision col)
    {
        if (col.gameObject == Box1)
        {
            SettoOriginalSize = true;
            SettoShrunkenSize = false;
        }

        if (col.gameObject == Box2)
        {
            SettoOriginalSize = true;
            SettoShrunkenSize = false;
        }

        if (col.gameObject == Box3)
        {
            SettoOriginalSize = true;
            SettoShrunkenSize = false;
        }

        if (col.gameObject == Box4)
        {
            SettoOriginalSize = true;
            SettoShrunkenSize = false;
        }

        if (col.gameObject == Box5)
        {
            SettoOriginalSize = true;
            SettoShrunkenSize = false;
        }

        if (col.gameObject == Box6)
        {
            SettoOriginalSize = true;
            SettoShrunkenSize = false;
        }

        if (col.gameObject == Box7)
        {
            SettoOriginalSize = true;
            SettoShrunkenSize = false;
        }

        if (col.gameObject == Box8)
        {
            SettoOriginalSize = true;
            SettoShrunkenSize = false;
        }

        if (col.gameObject == Box9)
        {
            SettoOriginalSize = true;
            SettoShrunkenSize = false;
        }

        if (col.gameObject == Box10)
        {
            SettoOriginalSize = true;
            SettoShrunkenSize = false;
        }

        if (col.gameObject == Box11)
        {
            SettoOriginalSize = true;
            SettoShrunkenSize = false;
        }

        if (col.gameObject == Box12)
        {
            SettoOriginalSize = true;
            SettoShrunkenSize = false;
        }
    }
}
