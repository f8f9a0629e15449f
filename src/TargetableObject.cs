using UnityEngine;

/// <summary>
/// Marks an object the player may lock on to. NewWeaponFire and MegaWeaponFire drop a lock on any
/// collider whose object lacks this component.
/// </summary>
public class TargetableObject : MonoBehaviour {
}
