using UnityEngine;

public class audiomanager : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		// Only the exact string "True" unmutes. A missing key or any other value leaves the music
		// muted.
		if(PlayerPrefs.GetString("MusicOn") == "True")
		{
			audio.mute = false;
		}
		else
		{
			audio.mute = true;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
