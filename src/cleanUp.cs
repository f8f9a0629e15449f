using UnityEngine;

public class cleanUp : MonoBehaviour
{
		public float cleanTime = 5;

		// Use this for initialization
		void Start ()
		{
				// Removes the object cleanTime seconds after it spawns, 5 by default.
				Destroy (gameObject, cleanTime);
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
