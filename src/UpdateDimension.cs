using UnityEngine;

public class UpdateDimension : MonoBehaviour {
	
	public UISprite mySprite;
	// Use this for initialization
	void Start () {
		mySprite = gameObject.GetComponent<UISprite>();
	
		ChangeScale (-50);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Adds WidthChange to the sprite width, so a width of 200 becomes 150 with -50.
	/// </summary>
	void ChangeScale (int WidthChange) {
		mySprite.width += WidthChange;
	}
}
