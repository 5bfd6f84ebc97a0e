using UnityEngine;

/// <summary>
/// The player's gun control, switched off when a level is clear.
/// </summary>
public class GunHanddle : MonoBehaviour {
}
