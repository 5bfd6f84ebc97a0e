using UnityEngine;

/// <summary>
/// On the camera named FPSCamera: gameOver ends the game; playerHealth is the player's health.
/// </summary>
public class GamePlay : MonoBehaviour {

	public bool gameOver;
	public static float playerHealth;
}
