using UnityEngine;

public class controler : MonoBehaviour {

	public GameObject camera;	

	// Use this for initialization
	void Start () 
	{
		camera.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The camera comes on 1.6 seconds after the first frame.
		Invoke ("activate",1.6f);
	}

	void activate()
	{
		camera.SetActive (true);
	}
}
