using UnityEngine;

public class CopyrightSceneControl : MonoBehaviour
{
    public UIPanel Dimming;

    public GameObject CRS1;
    public GameObject CRS2;
    public int Timer;

    // Use this for initialization
    void Start()
    {
        CRS1 = GameObject.Find("VFSCPR");
        CRS2 = GameObject.Find("VFSCPR2");
        Dimming = GameObject.Find("UI Root").GetComponent<UIPanel>();
        Dimming.alpha = 1;
    }

    // Update is called once per frame
    void Update()
    {
        Timer++;
        // Frames 101 to 299 hide CRS2 and fade alpha from 1 toward 0 at 0.01 per frame, which
        // takes about 100 frames.
        if (Timer < 300 && Timer > 100 && Dimming.alpha > 0.0f)
        {
            CRS2.SetActive(false);
            Dimming.alpha = Dimming.alpha - 0.01f;
        }

        // Frames 301 to 399 raise alpha back toward 1. Frames 300 and 400 match no branch.
        if (Timer > 300 && Timer < 400 && Dimming.alpha < 1.0f)
        {
            Dimming.alpha = Dimming.alpha + 0.01f;
        }

        // From frame 401 to 699, alpha falls by 0.01 per frame and stops at 0.
        if (Timer > 400 && Timer < 700 && Dimming.alpha > 0.0f)
        {
            CRS1.SetActive(false);
            CRS2.SetActive(true);
            Dimming.alpha = Dimming.alpha - 0.01f;
        }

        // Unlike the other phases, this one has no alpha check, so alpha is raised on every frame
        // from 701 to 899.
        if (Timer > 700 && Timer < 900)
        {
            Dimming.alpha = Dimming.alpha + 0.01f;
        }

        // This call repeats on every frame after 900 until the scene changes.
        if (Timer > 900)
        {
            Application.LoadLevel("MainMenu");
        }
    }
}
