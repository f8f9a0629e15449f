/*
 * Shows at most one of four ability icons, chosen by the integer AbilityType: 1 boost, 2 EMP, 3
 * repair and 4 shield, while any other value hides all four. Start hides every icon, and Update
 * then rewrites all four active states every frame. A change to AbilityType made elsewhere
 * therefore shows on the next frame.
 */
using UnityEngine;

public class AbilityIconController : MonoBehaviour
{

    public GameObject BoostIcon;
    public GameObject EMPIcon;
    public GameObject RepairIcon;
    public GameObject ShieldIcon;
    public int AbilityType;

    // Use this for initialization
    void Start()
    {
        BoostIcon.SetActive(false);
        EMPIcon.SetActive(false);
        RepairIcon.SetActive(false);
        ShieldIcon.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Each branch sets all four icons, so switching types never leaves the previous icon on;
        // going from 2 to 4, for example, hides EMP and shows Shield in the same frame.
        if (AbilityType == 1)
        {
            BoostIcon.SetActive(true);
            EMPIcon.SetActive(false);
            RepairIcon.SetActive(false);
            ShieldIcon.SetActive(false);
        }
        else if(AbilityType == 2)
        {
            BoostIcon.SetActive(false);
            EMPIcon.SetActive(true);
            RepairIcon.SetActive(false);
            ShieldIcon.SetActive(false);
        }
        else if (AbilityType == 3)
        {
            BoostIcon.SetActive(false);
            EMPIcon.SetActive(false);
            RepairIcon.SetActive(true);
            ShieldIcon.SetActive(false);
        }
        else if (AbilityType == 4)
        {
            BoostIcon.SetActive(false);
            EMPIcon.SetActive(false);
            RepairIcon.SetActive(false);
            ShieldIcon.SetActive(true);
        }
        else
        {
            // Covers 0, negative values and anything above 4.
            BoostIcon.SetActive(false);
            EMPIcon.SetActive(false);
            RepairIcon.SetActive(false);
            ShieldIcon.SetActive(false);
        }
    }
}
