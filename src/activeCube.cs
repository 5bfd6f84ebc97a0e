using UnityEngine;

/// <summary>
/// Drains player health while both the cube and the camera are on.
/// </summary>
public class activeCube : MonoBehaviour 
{
	public Camera stopHealthCamera;
	
	public GameObject cube;
	
	// Use this for initialization
	void Start ()
	{
		cube.SetActive(false);	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (cube.activeInHierarchy && stopHealthCamera.enabled)
		{
			// This takes 3 health per frame.
			GamePlay.playerHealth-=3f;
		}
	}
}
