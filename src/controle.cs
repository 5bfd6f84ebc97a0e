using UnityEngine;

/// <summary>
/// Starts on cam2 with solder1 hidden, and switches to cam1 after 3 seconds.
/// </summary>
public class controle : MonoBehaviour {

	public GameObject solder1;
	public GameObject cam1;
	public GameObject cam2;
	// Use this for initialization
	void Start () 
	{
		solder1.SetActive (false);
		cam1.SetActive (false);
		cam2.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () 
	{
		solder1.SetActive (false);


		// This is re-scheduled every frame, so from 3 seconds on activat keeps firing.
		Invoke ("activat", 3f);
	}

	void activat()
	{
		cam1.SetActive (true);
		cam2.SetActive (false);
	}
}
