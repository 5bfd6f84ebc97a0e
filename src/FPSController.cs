using UnityEngine;

/// <summary>
/// The player's movement control, switched off when a level is clear.
/// </summary>
public class FPSController : MonoBehaviour {
}
