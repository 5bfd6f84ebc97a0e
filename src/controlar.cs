using UnityEngine;

/// <summary>
/// Empty behaviour. Its Start and Update do nothing.
/// </summary>
public class controlar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
