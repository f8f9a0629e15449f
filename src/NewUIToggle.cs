/*
 * Shows and hides groups of objects when clicked, then turns the static Pause.PauseEnabled flag on
 * or off depending on which of its two booleans is set.
 */
using UnityEngine;

public class NewUIToggle : MonoBehaviour
{
    public GameObject[] Activate;
    public GameObject[] Deactivate;
    public bool EnablePausing = true;
    public bool DisablePausing = false;

    // Use this for initialization
    void Start()
    {
	
    }
	
    // Update is called once per frame
    void Update()
    {
	
    }

    void OnClick()
    {
        // Activation runs before deactivation, so an object listed in both arrays ends up
        // inactive.
        foreach(GameObject obj in Activate)
        {
            obj.SetActive(true);
        }

        foreach (GameObject obj in Deactivate)
        {
            obj.SetActive(false);
        }


        if (EnablePausing && !DisablePausing)
        {
            Pause.PauseEnabled = true;
        }
        else if (DisablePausing && !EnablePausing)
        {
            Pause.PauseEnabled = false;
        }
        else
        {
            // Reached when both flags are true or both are false; PauseEnabled then keeps its
            // previous value.
            print("Can't Process Both Enabled and Disabled Pausing.");
        }
    }
}
