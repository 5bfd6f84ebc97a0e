/*
 * Shows the intro animation object first. It switches to the main game object when any key except
 * Escape is pressed, or when the 32-second timer sets inovoke.
 */
using UnityEngine;

public class controle_anim : MonoBehaviour {

	public GameObject maingame;
	public GameObject animations;
	public bool inovoke = false;


	// Use this for initialization
	void Start () 
	{


		inovoke = false;
		Time.timeScale = 1;

		maingame.SetActive (false);
		animations.SetActive (true);

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Update queues this every frame, so the first call fires about 32 seconds after the first
		// frame.
		Invoke ("activate",32f);
		if (Input.anyKeyDown || inovoke)
		{
			if(!Input.GetKey(KeyCode.Escape))
			{
				animations.SetActive (false);
				maingame.SetActive (true);
			}
		}
	}

	void activate()
	{
		inovoke = true;
	}
}
