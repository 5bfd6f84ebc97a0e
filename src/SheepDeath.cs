using UnityEngine;

/// <summary>
/// Plays the sheep's own death clip, its flip onto its back.
/// </summary>
public class SheepDeath : MonoBehaviour {

	public void DeathAnimation()
	{
		animation.Play();
	}
}
