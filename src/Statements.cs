using UnityEngine;

public class Statements : MonoBehaviour {


	//Simple script for importing the varying statements to the top of the Level when the player transitions
	//Only Showed one-time per level and only once at the start of level.

	public Texture statement1;
	public Texture statement2;
	public Texture statement3;
	public Texture statement4;
	public Texture statement5;
	private bool oneTime;

	// Use this for initialization
	void Start () {
		oneTime = true;
	}
	
	// Update is called once per frame
	void Update () {

	}
	//running once only
	void RemoveTexture()
	{
		oneTime = false;	
	}
	void OnGUI()
	{
		//calling the RemoveTexture to Remove the texture so it is temporary
		if(oneTime)
		{
			// OnGUI can run several times a frame, so a RemoveTexture call is queued on each pass.
			// The first one to fire, about 5 seconds in, hides the picture.
			Invoke("RemoveTexture",5);
			if (Application.loadedLevel == 1)
			{
				// The rectangle starts 10% of the width left of the screen and is 110% wide, so
				// its right edge meets the screen edge. On a 1000 pixel screen, x is -100 and the
				// width is 1100.
				GUI.DrawTexture (new Rect (Screen.width * -0.1f, Screen.height * 0.1f, Screen.width*1.1f, Screen.height*0.8f), statement1);
			}
			else if (Application.loadedLevel == 2)
			{
				GUI.DrawTexture (new Rect (Screen.width * -0.1f, Screen.height * 0.1f, Screen.width*1.1f, Screen.height*0.8f), statement2);
			}
			else if (Application.loadedLevel == 3)
			{
				GUI.DrawTexture (new Rect (Screen.width * -0.1f, Screen.height * 0.1f, Screen.width*1.1f, Screen.height*0.8f), statement3);
			}
			else if (Application.loadedLevel == 4)
			{
				GUI.DrawTexture (new Rect (Screen.width * -0.1f, Screen.height * 0.1f, Screen.width*1.1f, Screen.height*0.8f), statement4);
			}
			else
			{
				// Any level other than 1 to 4, including level 0, shows statement5.
				GUI.DrawTexture (new Rect (Screen.width * -0.1f, Screen.height * 0.1f, Screen.width*1.1f, Screen.height*0.8f), statement5);
			}
		}
	}
}
