using UnityEngine;

/// <summary>
/// Mirror of OneChildOnlyU for a weapon slot: utility items dropped here go back to the utility
/// grid, and a replaced weapon goes back to the weapon grid.
/// </summary>
public class OneChildOnlyW : MonoBehaviour 
{	
	// These variables are for force deletion from grid OnDrag/OnDragDropRelease
	public GameObject UtilityGrid;
	private UIScrollView UtilityGridScrollScript;
	
	public GameObject WeaponGrid;
	private UIScrollView WeaponGridScrollScript;
	
	// These varables are for a new child
	private GameObject UtilityChild;
	
	// These varables are for a new child limit on an equipment slot
	public GameObject CurrentChild;
	public GameObject LastChild;
	
	// Use this for initialization
	void Start () 
	{
		WeaponGridScrollScript = WeaponGrid.transform.parent.gameObject.GetComponent<UIScrollView>();
		UtilityGridScrollScript = UtilityGrid.transform.parent.gameObject.GetComponent<UIScrollView>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// Reactivates drag and drop function in utility palette grid
		if(transform.FindChild("Boost") != null)
		{
			UtilityChild = transform.FindChild("Boost").gameObject;
		}
			
		// Reactivates drag and drop function in utility palette grid
		if(transform.FindChild("EMP") != null)
		{
			UtilityChild = transform.FindChild("EMP").gameObject;
		}
			
		// Reactivates drag and drop function in utility palette grid
		if(transform.FindChild("Repair Bots") != null)
		{
			UtilityChild = transform.FindChild("Repair Bots").gameObject;
		}
			
		// Reactivates drag and drop function in utility palette grid
		if(transform.FindChild("Shield Overload") != null)
		{
			UtilityChild = transform.FindChild("Shield Overload").gameObject;
		}
		
		if(UtilityChild != null)
		{
			UtilityGrid.GetComponent<UIGrid>().AddChild(UtilityChild.transform);
			
			// Restarting the object re-enables its drag behaviour in the grid.
			UtilityChild.SetActive(false);
			UtilityChild.SetActive(true);
		
			UtilityChild = null;
		}
		
		// Limit the amount of children in an equipment slot to 1 at a time, also re-enables the Drag and Drop Scroll View
		if(transform.childCount == 2)
		{
			LastChild = CurrentChild;
			WeaponGrid.GetComponent<UIGrid>().AddChild(LastChild.transform);
			
			LastChild.SetActive(false);
			LastChild.SetActive(true);
			
			CurrentChild.transform.parent = WeaponGrid.transform;
		}
		
		if(transform.childCount == 1)
		{
			CurrentChild = transform.GetChild(0).gameObject;
		}
	}
}
