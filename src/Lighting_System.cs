using UnityEngine;

/// <summary>Project: Prototype 
/// 
/// FileName : Lighting_System.cs 
/// 
/// Date: 8/3/2014 
/// 
/// Notes: This system is made to light up the lights per weapon firing. TIER: 2
/// 
/// </summary>
public class Lighting_System : MonoBehaviour 
{
    public GameObject BlueLight;
    public GameObject GreenLight;
    public GameObject RedLight;

    private NewWeaponRange NewWeaponRangeComponent;
    private NewWeaponFire NewWeaponFireComponent;

    // Use this for initialization
    void Start()
    {
        BlueLight.SetActive(false);
        GreenLight.SetActive(false);
        RedLight.SetActive(false);
        // NewWeaponRange is expected on the parent and NewWeaponFire among its children.
        NewWeaponRangeComponent = transform.parent.GetComponent<NewWeaponRange>();
        NewWeaponFireComponent = transform.parent.GetComponentInChildren<NewWeaponFire>();
    }

    // Update is called once per frame
    void Update()
    {
        // Blue needs both the primary target and a lock.
        if (NewWeaponRangeComponent.PrimaryTarget == true && NewWeaponFireComponent.LockOn!= null)
        {
            BlueLight.SetActive(true);
            GreenLight.SetActive(false);
            RedLight.SetActive(false);
        }
        else if (NewWeaponRangeComponent.SecondaryTarget == true && NewWeaponRangeComponent.PrimaryTarget == false)
        {
            BlueLight.SetActive(false);
            GreenLight.SetActive(true);
            RedLight.SetActive(false);
        }
        else
        {
            BlueLight.SetActive(false);
            GreenLight.SetActive(false);
            RedLight.SetActive(true);
        }
    }
}
