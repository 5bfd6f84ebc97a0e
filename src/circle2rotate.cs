/*
 * While MenuManager.loading is true, draws a spinning loading circle. Each OnGUI pass rotates the
 * GUI matrix about a pivot scaled to the screen width and adds 0.9 degrees to the angle.
 */
using UnityEngine;

public class circle2rotate : MonoBehaviour {

	public Texture circle;
	private float rotAngle;
	Vector2 pivotPoint;
	int guiDepth;
	// Use this for initialization
	void Start () {

	guiDepth=0;
	}
	
	// Update is called once per frame
	void Update () {
			
	}
	void OnGUI () {
	 	GUI.depth = -2;
		
		if (MenuManager.loading == true) {
			pivotPoint = new Vector2 (Screen.width * 2f/6f, Screen.width * 1f/ 14.28f);
			GUIUtility.RotateAroundPivot(rotAngle, pivotPoint);
			GUI.DrawTexture (new Rect (Screen.width * 16f / 50f, Screen.width *  3f/50f, Screen.width * 1 /50f, Screen.width * 1 / 50f), circle);
			// The angle grows once per OnGUI call, and OnGUI can run several times a frame.
			rotAngle += 0.9f;
		}
	}
}
