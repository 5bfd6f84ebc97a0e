using UnityEngine;

/// <summary>
/// Holds the gun the player carries now.
/// </summary>
public class GunManager : MonoBehaviour {

	public Gun currentGun;
	public int currentWeapon;
}
