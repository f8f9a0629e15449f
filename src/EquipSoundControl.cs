/*
 * Plays an equip or unequip sound when this object's transform parent changes, by comparing the
 * current parent with the one remembered from the previous frame. The first Update only records
 * the starting parent, so no sound fires at startup. A new parent whose name contains "Stb_", "P_"
 * or "Bdg_" spawns EquipSound, and one whose name contains "Grid" spawns DequipSound.
 */
using UnityEngine;

public class EquipSoundControl : MonoBehaviour 
{

    public Transform Parent;

    public GameObject EquipSound;
    public GameObject DequipSound;

    /// <summary>
    /// Set in Start so that the first Update captures the parent instead of comparing against an
    /// unset field.
    /// </summary>
    bool LateUpdate;
    
    void Start()
    {
     
        LateUpdate = true;
    }

    void Update()
    {
        if (LateUpdate == true)
        {
            Parent = transform.parent;
            LateUpdate = false;
        }

        if (Parent != transform.parent)
        {

            // The name checks run in order, so a parent whose name contains both "P_" and "Grid"
            // counts as an equip.
            if ((transform.parent.name.Contains("Stb_") || transform.parent.name.Contains("P_") || transform.parent.name.Contains("Bdg_")))
            {
                Instantiate(EquipSound);
                Parent = transform.parent;
            }
            else if (Parent != transform.parent && transform.parent.name.Contains("Grid")) //We have just unequipped something
            {

                Instantiate(DequipSound);
                Parent = transform.parent;
            }
            else
            {
                Parent = transform.parent;
            }


        }

        else
        {
            Parent = transform.parent;
        }
    }
}
