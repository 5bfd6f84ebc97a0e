using UnityEngine;

/// <summary>
/// The gun in hand. currentRounds is shared, so the HUD and the fire button read one count.
/// </summary>
public class Gun : MonoBehaviour {

	public static int currentRounds;
	public bool fire;
	public bool reloading;
	public string gunName;
}
