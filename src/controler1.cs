using UnityEngine;

public class controler1 : MonoBehaviour {

	public GameObject camera;	

	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// This forces the camera off every frame.
		camera.SetActive (false);
	}
}
