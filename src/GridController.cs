/*
 * Shows or hides every object in Grids from the "DisplayGrid" float in PlayerPrefs, read again
 * each frame. Only a value of exactly 1 shows them, and a missing key reads as 0, which hides
 * them.
 */
using UnityEngine;

public class GridController : MonoBehaviour
{
    private float DisplayGrid;
    public GameObject[] Grids;


    // Update is called once per frame
    void Update()
    {
        DisplayGrid = PlayerPrefs.GetFloat("DisplayGrid");

        if (DisplayGrid == 1)
        {
            foreach (GameObject child in Grids)
            {
                child.SetActive(true);
            }
        }
        else
        {
            foreach (GameObject child in Grids)
            {
                child.SetActive(false);
            }
        }

    }
}
