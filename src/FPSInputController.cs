using UnityEngine;

/// <summary>
/// The player's input control; attack is set while the player attacks.
/// </summary>
public class FPSInputController : MonoBehaviour {

	public static bool attack;
}
