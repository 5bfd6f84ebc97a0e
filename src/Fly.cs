using UnityEngine;

/// <summary>
/// On the object named Apache: fly is set when the final boss fight starts.
/// </summary>
public class Fly : MonoBehaviour {

	public bool fly;
}
