using UnityEngine;

/// <summary>
/// Project : Prototype
/// FileName : CustomResizeSprite.cs
/// Date : 7/7/2014
/// Notes : Resize target bracket on the fly on target lock, possibly make change with ring type
/// </summary>


public class CustomResizeSprite : MonoBehaviour 
{
#region Variables
	//original transform
	Transform tOriginalTransform;
	/// <summary>
	/// 0 means normal size, 1 means lock size; this keeps each resize to one frame on each change.
	/// </summary>
	int iTrackMyScale = 0;
#endregion
	
	
	
	#region Unity3D Main Functions



	// Use this for initialization
	void Start () {
			tOriginalTransform = transform;
	}

	
	// Update is called once per frame
	void Update () {
			// A parent name holding "Lock" marks a locked target.
			if(transform.parent != null && iTrackMyScale == 0)
			{
				if(transform.parent.name.Contains("Lock"))
				{
					transform.localScale = new Vector3(2.92f,0.66f,1f);
					iTrackMyScale = 1;
				}	
			}
			else
			if(iTrackMyScale == 1 && (transform.parent == null || transform.parent.gameObject.name.Contains("Lock") == false))
			{
				print ("I'm resizing to original");
				// The restore values are fixed, not taken from tOriginalTransform, which points at
				// this same transform.
				transform.localScale = new Vector3(2.09988f,0.3564f, 2.64564f);
				iTrackMyScale = 0;
			}

	}
	#endregion
}
