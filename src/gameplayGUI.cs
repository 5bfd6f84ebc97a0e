using UnityEngine;

/// <summary>
/// The HUD draws while gameplaygui is true, as it is during play.
/// </summary>
public class gameplayGUI : MonoBehaviour {

	public static bool gameplaygui = true;
}
