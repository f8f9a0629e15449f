using UnityEngine;

/// <summary>
/// Script for an equipment slot that holds one utility item. Weapons dropped here are sent back to
/// the weapon grid.
/// </summary>
public class OneChildOnlyU : MonoBehaviour 
{
	// These variables are for force deletion from grid OnDrag/OnDragDropRelease
	public GameObject UtilityGrid;
	private UIScrollView UtilityGridScrollScript;
	
	public GameObject WeaponGrid;
	private UIScrollView WeaponGridScrollScript;
	
	// These varables are for a new child
	private GameObject WeaponChild;
	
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
		// Reactivates drag and drop function in weapon palette grid
		if(transform.FindChild("Lazer Cannon 01") != null)
		{
			WeaponChild = transform.FindChild("Lazer Cannon 01").gameObject;
		}
	
		// Reactivates drag and drop function in weapon palette grid
		if(transform.FindChild("Rail Gun 01") != null)
		{
			WeaponChild = transform.FindChild("Rail Gun 01").gameObject;
		}
	
		// Reactivates drag and drop function in weapon palette grid
		if(transform.FindChild("Rocket Launcher 01") != null)
		{
			WeaponChild = transform.FindChild("Rocket Launcher 01").gameObject;
		}
		
		// Reactivates drag and drop function in weapon palette grid
		if(transform.FindChild("Lazer Cannon 02") != null)
		{
			WeaponChild = transform.FindChild("Lazer Cannon 02").gameObject;
		}
	
		// Reactivates drag and drop function in weapon palette grid
		if(transform.FindChild("Rail Gun 02") != null)
		{
			WeaponChild = transform.FindChild("Rail Gun 02").gameObject;
		}
	
		// Reactivates drag and drop function in weapon palette grid
		if(transform.FindChild("Rocket Launcher 02") != null)
		{
			WeaponChild = transform.FindChild("Rocket Launcher 02").gameObject;
		}
		
		// Reactivates drag and drop function in weapon palette grid
		if(transform.FindChild("Lazer Cannon 03") != null)
		{
			WeaponChild = transform.FindChild("Lazer Cannon 03").gameObject;
		}
	
		// Reactivates drag and drop function in weapon palette grid
		if(transform.FindChild("Rail Gun 03") != null)
		{
			WeaponChild = transform.FindChild("Rail Gun 03").gameObject;
		}
	
		// Reactivates drag and drop function in weapon palette grid
		if(transform.FindChild("Rocket Launcher 03") != null)
		{
			WeaponChild = transform.FindChild("Rocket Launcher 03").gameObject;
		}
		
		// Reactivates drag and drop function in weapon palette grid
		if(transform.FindChild("Lazer Cannon 04") != null)
		{
			WeaponChild = transform.FindChild("Lazer Cannon 04").gameObject;
		}
	
		// Reactivates drag and drop function in weapon palette grid
		if(transform.FindChild("Rail Gun 04") != null)
		{
			WeaponChild = transform.FindChild("Rail Gun 04").gameObject;
		}
	
		// Reactivates drag and drop function in weapon palette grid
		if(transform.FindChild("Rocket Launcher 04") != null)
		{
			WeaponChild = transform.FindChild("Rocket Launcher 04").gameObject;
		}
		
		// Reactivates drag and drop function in weapon palette grid
		if(transform.FindChild("Lazer Cannon 05") != null)
		{
			WeaponChild = transform.FindChild("Lazer Cannon 05").gameObject;
		}
	
		// Reactivates drag and drop function in weapon palette grid
		if(transform.FindChild("Rail Gun 05") != null)
		{
			WeaponChild = transform.FindChild("Rail Gun 05").gameObject;
		}
	
		// Reactivates drag and drop function in weapon palette grid
		if(transform.FindChild("Rocket Launcher 05") != null)
		{
			WeaponChild = transform.FindChild("Rocket Launcher 05").gameObject;
		}
		
		if(WeaponChild != null)
		{
			// Returns the weapon to the weapon palette grid.
			WeaponGrid.GetComponent<UIGrid>().AddChild(WeaponChild.transform);
			
			// Toggling the object off and on restarts its components so drag and drop works again
			// in the grid.
			WeaponChild.SetActive(false);
			WeaponChild.SetActive(true);
			
			// Cleared so the same weapon is not re-added next frame.
			WeaponChild = null;
		}
		
		
		// Limit the amount of children in an equipment slot to 1 at a time, also re-enables the Drag and Drop Scroll View
		if(transform.childCount == 2)
		{
			LastChild = CurrentChild;
			UtilityGrid.GetComponent<UIGrid>().AddChild(LastChild.transform);
			
			LastChild.SetActive(false);
			LastChild.SetActive(true);
			
			// Reparents again after AddChild so the old item leaves this slot even if the grid did
			// not move it.
			CurrentChild.transform.parent = UtilityGrid.transform;
		}
		
		// Remembers the single item so the next drop knows which one to evict.
		if(transform.childCount == 1)
		{
			CurrentChild = transform.GetChild(0).gameObject;
		}
	}
}
