/*
 * Fades the speed slider out while r and f stay unpressed, and shows it fully again when either is
 * pressed.
 */
using UnityEngine;

public class FadeAwaySpeedBar : MonoBehaviour {

    UISlider SpeedSlider;
    float Timer = 0;
    float TimerUp = 10;
    float AlphaCreep = 0.01f;
    float StartAlphaCreep = 2000;
	// Use this for initialization
	void Start () {
        SpeedSlider = transform.GetComponent<UISlider>();
        Timer = 0;
	}
	
	// Update is called once per frame
	void Update () {

        // Timer gains 10 per frame, so fading starts 200 frames after a press and lasts 100
        // frames.
        if (Timer >= StartAlphaCreep && SpeedSlider.alpha > 0)
        {
            SpeedSlider.alpha-= AlphaCreep;
        }

        if (Input.GetKey("r")|| Input.GetKey("f"))
        {
            Timer = 0;
            SpeedSlider.alpha = 1;
        }

        Timer += TimerUp;
        if(Timer > StartAlphaCreep)
        {
            Timer = StartAlphaCreep;
        }
	}
}
