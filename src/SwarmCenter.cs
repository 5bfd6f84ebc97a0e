using UnityEngine;

//Rotating of the interval between sets of robot lights.

public class SwarmCenter : MonoBehaviour 
{
	public float speed;

	/// <summary>
	/// A random starting angle from 0 to 360 degrees keeps the swarms out of step with each other.
	/// </summary>
	void Start () 
	{
		//this rotates the robot lights in a certain place this is then specialized per level per bot placement
		transform.Rotate(new Vector3(0, Random.Range(0f,360f)));
	}

	/// <summary>
	/// Speed is in degrees per second, independent of frame rate.
	/// </summary>
	void Update () 
	{
		//Rotation of robots
		transform.Rotate(new Vector3(0,speed * Time.deltaTime, 0));
	}
}
