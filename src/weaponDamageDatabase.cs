using UnityEngine;

/// <summary>
/// Per-weapon damage values set in the inspector.
/// </summary>
public class weaponDamageDatabase : MonoBehaviour
{
		public float railgunDamage = 4;
		public float missileDamage = 2;
		public float laserDamage = 2;
		public float megaDamage = 85;
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
