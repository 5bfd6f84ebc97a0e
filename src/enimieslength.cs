/*
 * Counts the enemies left as the objects tagged "head", every frame. When none remain, or the
 * static complete flag is set, it disables player control. OnGUI then stores the level progress in
 * PlayerPrefs and shows a video ad once. After a 0.9 second delay it sets complete, which draws
 * the level-clear screen with next-level and menu buttons. In the scene named "finalscene 5",
 * OnGUI instead switches to the player camera and freezes the player. WolfBehaviour reads
 * enemiesLeft and complete.
 */
using UnityEngine;
using System.Collections;

public class enimieslength : MonoBehaviour 
{
	static public bool isPause  = false;

	public FPSController fpsController;
	public FPSInputController fpsInputController;
	public GunHanddle gunHandle;
	public GameObject FPSCamera;

	public int enemiesLeft;
	public GameObject player;
	public static bool isHideCrossOver = false;
	public GUIText guiScore;
	public bool army = false;
	public GUISkin guiSkin;
	public int count;
	public bool army1 = false;
	public bool army2 = false;
	public bool army3 = false;
	public bool army4 = false;
	public bool army5 = false;
	public Camera MainCamera;
	public Camera playerCamera;
	int timeReload;
	public Texture levelclear;

	public Texture flevelClear;

	/// <summary>
	/// OnGUI runs many times a frame, so this flag limits the ad to one attempt per scene load.
	/// </summary>
	private bool levelClearAd = true;

	public GameObject sniper;
	public bool enemyDead = false;
	public static bool complete = false;
	public bool complete1 = false;
	int levelIndicator;
	public bool oneTime = true;
	public WolfBehaviour woldRunning;

	public Texture statement1;
	public Texture statement2;
	public Texture statement3;
	public Texture statement4;
	public Texture statement5;
	bool remove;


	void Start () 
	{
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZVideoAd.fetch("default");

		woldRunning = FindObjectOfType(typeof(WolfBehaviour)) as WolfBehaviour;

		remove = true;

		if (Application.loadedLevelName == "finalscene 5")
			playerCamera.enabled = false;

		oneTime = true;
		// complete is static and keeps its value across scene loads, so it is reset here;
		// otherwise the last level's flag would finish this one at once.
		complete = false;

		PlayerPrefs.SetInt ("LevelClear", 0);

		GameObject[] heads = GameObject.FindGameObjectsWithTag("head");

		enemiesLeft = heads.Length;

		count = 1;

		// CurrentLevel is only seeded when absent; after that, the next-level button moves it
		// forward.
		if (!PlayerPrefs.HasKey("CurrentLevel"))
		{
			PlayerPrefs.SetInt ("CurrentLevel", Application.loadedLevel);
		}


	}
	
	// Update is called once per frame
	void Update () 
	{
		// When complete is set, enemiesLeft is forced to 0, and the recount below is skipped, so
		// the zero stays.
		if (complete == true)
			enemiesLeft = 0;

		if (Application.loadedLevelName == "finalscene 5")
		{
			// In the final scene, player control stays enabled here; only enemyDead is set.
			if (enemiesLeft == 0)
			{
				enemyDead = true;
				

			}
			
		}

		else if (enemiesLeft ==0 || complete ==true)
		{

			enemyDead =true;

			fpsController.enabled = false;
			fpsInputController.enabled = false;
			gunHandle.enabled = false;
			isHideCrossOver = true;
			
		}
		// The recount runs after the checks above, so they see the previous frame's count.
		if (complete == false) {
					GameObject[] heads = GameObject.FindGameObjectsWithTag ("head");
						
					enemiesLeft = heads.Length;
				}
		
	}

	void RemoveTexture()
	{
		remove = false;
	}

	void OnGUI()
	{
		if(enemyDead)
		{

			if(Application.loadedLevelName == "finalscene 5" && oneTime)
			{
				MainCamera.enabled = false;
				playerCamera.enabled = true;

				player.rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
			}

			// LevelStatus is stored per build index: 1 and 2 store 1, 3 stores 2, 4 stores 3, and
			// 5 stores 4.
			if(Application.loadedLevel == 1)
			{
				// Each OnGUI call queues another Complete; the first one sets complete 0.9 seconds
				// after enemyDead.
				Invoke ("Complete", 0.9f);
				PlayerPrefs.SetInt ("LevelStatus", 1);
			}

			if(Application.loadedLevel == 2)
			{
				Invoke ("Complete", 0.9f);
				PlayerPrefs.SetInt ("LevelStatus", 1);
			}
			
			if(Application.loadedLevel == 3)
			{
				Invoke ("Complete", 0.9f);
				PlayerPrefs.SetInt ("LevelStatus", 2);
			}
			
			if(Application.loadedLevel == 4)
			{
				Invoke ("Complete", 0.9f);
				PlayerPrefs.SetInt ("LevelStatus", 3);
			}

			if(Application.loadedLevel == 5)
			{
				Invoke ("Complete1",0.9f);
				PlayerPrefs.SetInt ("LevelStatus", 4);
			}
			
			if(Application.loadedLevel == 4)
			{
				PlayerPrefs.SetInt ("Level4", 1);
			}

			// Show Ad On Level Complete

			if(levelClearAd)
			{
				if(HZVideoAd.isAvailable("default")) {
					HZVideoAd.show("default");	
				}

				levelClearAd = false;
			}

			if (complete == true)
			{
				fpsController.enabled = false;
				fpsInputController.enabled = false;
				gunHandle.enabled = false;
				isHideCrossOver = true;

				GUI.DrawTexture (new Rect (0, Screen.height *0f, Screen.width *1f, Screen.height *1f), flevelClear);
				
			// Build index 5 gets no next-level button, only the menu button below.
			if (Application.loadedLevel == 5) 
			{

			}

			else
			{
				if(GUI.Button(new Rect(	Screen.width 	* 2f / 30f, 	Screen.height     * 5f / 20f, 
				                       	Screen.width 	* 9f / 30f, 	Screen.height 	  * 2f / 20f), "", guiSkin.customStyles[0]))
				{
					
					fpsController.enabled = true;
					fpsInputController.enabled = true;
					gunHandle.enabled = true;
					isHideCrossOver = false;
					
					// The next index is saved before loading; from level 2 it saves and loads 3.
					PlayerPrefs.SetInt("CurrentLevel", (Application.loadedLevel + 1));

					StartCoroutine (Load ());
					Application.LoadLevel (Application.loadedLevel + 1);
				}
			}

				if(GUI.Button(new Rect(	Screen.width 	* 2f / 30f, 	Screen.height     * 10f / 20f, 
                                	Screen.width 	* 9f / 30f, 	Screen.height 	  * 2f / 20f), "", guiSkin.customStyles[1]))
				{	
					StartCoroutine (Load ());
					Application.LoadLevel(0);

					fpsController.enabled = true;
					fpsInputController.enabled = true;
					gunHandle.enabled = true;
					isHideCrossOver = false;
				}
			
		}
		}
	}

	IEnumerator Load()
	{
		// Shows the large device activity indicator; the zero-second wait ends the coroutine on
		// the next frame.
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
		yield return new WaitForSeconds(0f);
	}

	void Complete()
	{
		complete = true;
	}

	void Complete1()
	{
		complete = true;
	}
}
