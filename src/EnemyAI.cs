using UnityEngine;

/// <summary>
/// isBloodTexture is set while the player is hit, so the HUD flashes blood.
/// </summary>
public class EnemyAI : MonoBehaviour {

	public static bool isBloodTexture;
}
