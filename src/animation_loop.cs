using UnityEngine;

/// <summary>
/// Loops one soldier clip on model. The clip's name must exist in model's Animation.
/// </summary>
public class animation_loop : MonoBehaviour 
{
	public AnimationClip soldieranimation;
	public Transform model;

	// Use this for initialization
	void Start () 
	{
		model.animation[soldieranimation.name].wrapMode = WrapMode.Loop;
	}
	
	// Update is called once per frame
	void Update () 
	{
		model.animation[soldieranimation.name].wrapMode = WrapMode.Loop;
		model.animation.Play(soldieranimation.name);
	}
}
