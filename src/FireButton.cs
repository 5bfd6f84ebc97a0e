/*
 * Runs a shooter's fire button, ammunition, hit effects and in-game HUD in a Unity scene. Each
 * Update turns the live CapsuleColliders under the enemies object into score and checks for fire
 * input: the X key in the Windows editor, or a touch inside rectFire on other platforms. Each
 * frame that fires spends one round from both bulletCount and Gun.currentRounds, plays the shot
 * animation and calls checkHit, which raycasts from the screen centre and spawns an effect for the
 * surface hit. Reload refills both counters after 2.5 seconds through Invoke, and OnGUI draws
 * health, rounds, score and a blinking reload label from the same shared state. Many fields are
 * static, so their values carry over between instances and scene loads, which is why Start resets
 * them.
 */
using System;
using UnityEngine;
/// <summary>
/// Start writes guiTexture.pixelInset, so this component must be present.
/// </summary>
[RequireComponent (typeof(GUITexture))]

[Serializable]
public class FireButton : MonoBehaviour {

	
	
	public GunManager weaponSystem;
	
	/// <summary>
	/// Set by the top-left HUD button and cleared in Start.
	/// </summary>
	public static bool Pause;
		
	/// <summary>
	/// Set in OnGUI once MAX_HEALTH drops to zero or below, when time is also frozen.
	/// </summary>
	public static bool gameover;
	
	/// <summary>
	/// Divisor for every health fraction in OnGUI, so it must stay nonzero.
	/// </summary>
	private int INITIAL_HEALTH = 1000;
	
	/// <summary>
	/// Despite the name, this is the health that is left: OnGUI copies it into currentHealth each
	/// pass unless it equals 999, and zero or below ends the game.
	/// </summary>
	public static float MAX_HEALTH = 1000;
	
	private static int percenthealth;

	/// <summary>
	/// When true, OnGUI draws the RELOAD label; delayFunction flips it every tenth frame while ammo
	/// is low, which makes the label blink.
	/// </summary>
	private bool delay;
	
	public static bool aimSelected = true;
	
	/// <summary>
	/// Selects which of the 19 equilizer textures OnGUI draws; EquilizerFunction keeps it in 1 to
	/// 19.
	/// </summary>
	private int equilizercount=1;
	
	public GUISkin myskin;
	
	public Texture topLeft;
	public Texture reload;
	
	public static int enemiesLeft = 10;
	
	public static int enemiesLeft2 = 14;
	
	
	
	
	private string enemieskilled="Enemies Killed";
	private string reloadtext="RELOAD";
	private string bullets="Bullets";

	/// <summary>
	/// Set to 20 minus the live enemy colliders each Update, e.g. 5 colliders left gives 15.
	/// </summary>
	public static int  score;
	
	public Texture clockBG;
	public Texture clockFG;
	public Texture BloodTexture;
	public Texture equilizer1;
	public Texture equilizer2;
	public Texture equilizer3;	
	public Texture equilizer4;
	public Texture equilizer5;
	public Texture equilizer6;	
	public Texture equilizer7;
	public Texture equilizer8;
	public Texture equilizer9;	
	public Texture equilizer10;
	public Texture equilizer11;
	public Texture equilizer12;	
	public Texture equilizer13;
	public Texture equilizer14;
	public Texture equilizer15;		
	public Texture equilizer16;
	public Texture equilizer17;
	public Texture equilizer18;	
	public Texture equilizer19;
	
	public bool equilizerbool;
	
		
	
	public GameObject GunFire;
	/// <summary>
	/// firing becomes true only after firingTimer has run out while fire is set.
	/// </summary>
	private  bool firing = false, bullet;
	/// <summary>
	/// Counts down while aiming or firing and is reset to 0.3 otherwise.
	/// </summary>
	private float firingTimer;
	public float idleTimer;
	public bool fire;
	public bool aim;
	public bool reloading;
	public string currentWeaponName;
	public int currentWeapon;
	public AnimationClip Death_Animation;
	
	private int touchCount;
	public Texture2D FireTexture;
	public Texture2D FireNot;

	/// <summary>
	/// True when no touch lies inside rectFire this frame.
	/// </summary>
	private bool istexFire = true;
	/// <summary>
	/// Screen size read when the component is created; all layout and the GUI scale matrix use
	/// these values.
	/// </summary>
	float  SW = Screen.width, SH = Screen.height;
	
	/// <summary>
	/// Touch area of the fire button in screen pixels, where touch positions count from the
	/// bottom-left corner.
	/// </summary>
	Rect rectFire;
		

	public AnimationClip shootFrontPlayerAnim;
	public GameObject prefebDirt;
	public GameObject prefebBlood;
	public GameObject prefabconcrete;
	public GameObject prefabmetal;
	public GameObject prefabwood;
	public GameObject prefabwater;
	public AudioClip metalSound;
	public AudioClip FireSound;
	
	private float native_width = 1280;
	private float native_height = 800;

	/// <summary>
	/// Shared result of the last raycast in checkHit, which HitEnemy also reads.
	/// </summary>
	private RaycastHit hit;
	
	public GameObject player;
	
	
	public static bool fireSelected;
	
	
	public bool startFireSound=true;
	public int enemyPower = 10;

	public static bool fireClicked;

	
	public int enemycounter=1;
	public float currentHealth;
	
	
	int btnHealthX;
	int btnHealthY;
	int btnHealthWidth;
	int btnHealthHeight;
	
	public int bulletCapacity = 60;
	/// <summary>
	/// Static round count kept in step with Gun.currentRounds; both are decremented together and
	/// refilled together.
	/// </summary>
	public static int bulletCount=60;
	public AudioClip empty_sound;
	public AudioClip Reload_sound;
	/// <summary>
	/// When true, touch firing is blocked; it is set while reloading or when the gun is empty and
	/// cleared three seconds after Reload.
	/// </summary>
	public static bool dontPlayIdleAnimation;
	/// <summary>
	/// Counts hits on enemy-tagged colliders; HitEnemy sets it back to zero.
	/// </summary>
	public int counter=0;

	public GameObject Enemy_Model;


	public GameObject Target_Weapon;
	public GameObject Player;
	public AudioClip weapon_taking_sound;
	bool weaponbool;
	
	
	public GameObject enemies;
	
	
	public void  Start (){

		Pause = false;
		counter=0;
		unlockIdleAnimation();
		// bulletCount is static and keeps the last game's value, so the gun starts with whatever
		// was left then.
		Gun.currentRounds = bulletCount;
		gameover=false;
		enemiesLeft = 10;
		enemiesLeft2 = 14;
		
		
		// Health bar size comes from the screen, e.g. 17% of a 1280-wide screen is 217 pixels.
		btnHealthWidth = (int)(Screen.width * 0.17f);
		btnHealthHeight = (int)(SH * 0.043f);
		
		btnHealthX = (int)(SH * 0.17f);
		btnHealthY= (int)(SH * 0.065f);
		
		
		
		idleTimer = 0;
		aim = false;
		reloading = false;
		startFireSound=true;
		MAX_HEALTH=INITIAL_HEALTH;
		
		// On a 1280x800 screen this is x 1090.4, y 80 and a 172.8-pixel square near the right
		// edge.
		rectFire = new Rect (SW - SH * 0.237f, SH - SH * 0.9f, SH * 0.216f, SH * 0.216f );

		
		

		
						

		// Places the GUITexture at 80% across and 10% up, as a square sized from the screen width.
		Rect inset = guiTexture.pixelInset;
		inset.x = Screen.width * 0.8f;
		inset.y = Screen.height * 0.1f;
		inset.width = Screen.width * 0.1f;
		inset.height = Screen.width * 0.1f;		
		guiTexture.pixelInset = inset;
		
		
		// A higher animation layer gives the shot animation priority over clips on lower layers.
		GameObject.Find("PlayerSolider").animation[shootFrontPlayerAnim.name].layer = 20;
	
	}
	
	public void  Update (){
		
		
		
		
		// Counts the colliders in the enemies object's children, where each live enemy is expected
		// to carry one.
		var enemiesLeft1 = enemies.GetComponentsInChildren (typeof (CapsuleCollider)).Length;
		score = 20 - enemiesLeft1;
		
		// Below 16 rounds the reload label blinks; otherwise it is hidden.
		if(bulletCount<16)
			delayFunction();
		else
			delay = false;
		
		
		if (Input.GetKeyDown(KeyCode.I))
		{
			lockIdleAnimation();
			Reload ();
		}
		
		
		// Reset each frame, then cleared if any touch falls on the fire button.
		istexFire = true;
		for(int i=0;i<Input.touchCount;i++){
			if (rectFire.Contains(Input.GetTouch(i).position)&&Input.touchCount>0 )
			{
			
				istexFire =  false;
			}
		}

		

		

		// Editor path: holding X fires one round every frame while rounds remain.
		if(Application.platform == RuntimePlatform.WindowsEditor){
		
			if (Input.GetKey(KeyCode.X))

			{
					if(Gun.currentRounds > 0)
						{

						audio.PlayOneShot(empty_sound,1.5f);
						bulletCount--;											
						Gun.currentRounds--;		
						checkHit();
									
						GameObject.Find("PlayerSolider").animation.Play(shootFrontPlayerAnim.name,PlayMode.StopAll);
							
					// fire is only set while health is above zero, so the timer below counts down
					// only then.
					if(! (MAX_HEALTH <= 0) ){
						fire = true;

					}
						fireClicked=true;
						GunFire.SetActiveRecursively (true);
			 
						idleTimer += Time.deltaTime;
			 
						if (aim || fire) {
							firingTimer -= Time.deltaTime;
							idleTimer = 0;
						}
						else
							firingTimer = 0.3f;
			 
						// firingTimer defaults to 0, so the first firing frame drops it below zero
						// and firing becomes true at once.
						firing = (firingTimer <= 0 && fire);
			 
						// Sends the firing state to the active gun and reads its reloading state,
						// name and index back.
						if (fireClicked && weaponSystem.currentGun != null) {
			 
							weaponSystem.currentGun.fire = firing;
							reloading = weaponSystem.currentGun.reloading;
							currentWeaponName = weaponSystem.currentGun.gunName;
							currentWeapon = weaponSystem.currentWeapon;
						}
					
					 
					}
						
				}
			
				else 
			
				{
			// if finger is Taken off FireButtons
			 
			 fireClicked=false;
			 fire = false;
			 firing = false;
			 GunFire.SetActiveRecursively (false);
 			 
		 		}

		}
			
		
		

		// Device path, driven by touches on rectFire.
		if(!(Application.platform == RuntimePlatform.WindowsEditor)){
		
		
			for(int i=0;i<Input.touchCount;i++){
			if (rectFire.Contains(Input.GetTouch(i).position) && Input.touchCount > 0)
			{
				
			istexFire =  false;
					// With no rounds left, a touch on the button locks firing and hides the muzzle
					// flash until Reload runs.
					if(Gun.currentRounds <= 0)
						{
						
							lockIdleAnimation();
							
							GunFire.SetActiveRecursively (false);
							
							delay=false;
							
						
					
							
							
						}
				}
			}
				
				// At least one touch is on the button.
				if(! istexFire )
			
				{
					
					// While locked for a reload or an empty gun, touches fire nothing.
					if (dontPlayIdleAnimation == false){
					

					if(Gun.currentRounds > 0)
						{
						

						
						audio.PlayOneShot(empty_sound,1.5f);
								
							bulletCount--;											
							Gun.currentRounds--;
							
						 
							// Flipped back to true after a round is spent this frame.
							istexFire =  !istexFire;
							fireSelected = true;

						
						GameObject.Find("PlayerSolider").animation.Play(shootFrontPlayerAnim.name,PlayMode.StopAll);
													
						if(! (MAX_HEALTH <= 0) ){
							fireClicked=true;

							
						}
							fire = true;
							
							GunFire.SetActiveRecursively (true);

							checkHit();
				
							idleTimer += Time.deltaTime;
			 
							GunFire.SetActiveRecursively (true);
							if (aim || fire) {
								firingTimer -= Time.deltaTime;
								idleTimer = 0;
							}
							else
								firingTimer = 0.3f;
			 
							firing = (firingTimer <= 0 && fire);
			 
							// Same hand-off to the active gun as on the editor path.
							if (weaponSystem.currentGun != null) {
			 
								weaponSystem.currentGun.fire = firing;
								reloading = weaponSystem.currentGun.reloading;
								currentWeaponName = weaponSystem.currentGun.gunName;
								currentWeapon = weaponSystem.currentWeapon;
							}
						

						
					}
					}
				
			}
			else
				// if finger is Taken off FireButtons
			
			{
				fireSelected =false;
				fireClicked=false;
				fire = false;
				 firing = false;
				 GunFire.SetActiveRecursively (false);
		 		 
		 		}
		}
	}
	
	/// <summary>
	/// The ammo refill at 2.5 seconds comes before the unlock at 3 seconds, so firing resumes with
	/// a full magazine. Each call queues its own pair of Invokes.
	/// </summary>
	public void  Reload (){
		
		

		
		GameObject.Find("PlayerSolider").animation.CrossFade("StandingReloadM4",0.5f,PlayMode.StopAll);
		audio.PlayOneShot(Reload_sound,2);
		Invoke("unlockIdleAnimation", 3f);
		Invoke("reloadAmmo",2.5f);
	
	
	}
	private void lockIdleAnimation()
	{
	   dontPlayIdleAnimation = true;
	
	}
	private void unlockIdleAnimation()
	{
	   dontPlayIdleAnimation = false;
	}
	
	public void reloadAmmo()
	
	{
		 
		 // Both counters are set to bulletCapacity so they stay in step.
		 Gun.currentRounds = bulletCapacity;
		bulletCount = bulletCapacity;
		
		
	}
	
	/// <summary>
	/// Hides the blood overlay; OnGUI calls this through Invoke 0.2 seconds after drawing it.
	/// </summary>
	public void BloodTexture2()
	{
		EnemyAI.isBloodTexture = false;
	}
	
	
	public void  OnGUI (){
		
		
		if(MAX_HEALTH <= 0)
			{
				
				gameover = true;
				
				// A zero time scale stops Time.deltaTime-based timing and delays scaled Invoke
				// calls.
				Time.timeScale = 0;

			
				
				
			}
		


		GUI.skin = myskin;
	
		if(EnemyAI.isBloodTexture)
			
			{
			GUI.DrawTexture(new Rect(0,0,SW,SH), BloodTexture);	
			// A new Invoke is queued on every GUI pass while the flag is set; the first one to run
			// clears it.
			Invoke("BloodTexture2",0.2f);				
			}
			
		

			
		float healthBarWidth;
		// With health at exactly 999, the bar uses currentHealth out of 100 instead; otherwise,
		// e.g. 500 of 1000 fills half the bar width.
		if(MAX_HEALTH == 999)
			{
			healthBarWidth = ((currentHealth / 100) * btnHealthWidth );
				
			}
		
		else
		{
		currentHealth = MAX_HEALTH;
		 healthBarWidth = ((currentHealth / INITIAL_HEALTH) * btnHealthWidth );
		}
		
			// The HUD is drawn only while gameplayGUI.gameplaygui is set.
			if(gameplayGUI.gameplaygui)
			{


				if (GUI.Button(new Rect(SW * 0, SH * 0.07f, SW * 0.1f, SH * 0.07f * 1.5f), "", myskin.customStyles[31]))
				
				
			
					{
						Pause = true;
				
					}
				if (delay == true)
					GUI.Label (new Rect (SW * 0.01f , SH * 0.3f , Screen.width * 0.2f, Screen.height * 0.2f), reloadtext, myskin.customStyles[0]);	
				
				GUI.DrawTexture(new Rect(SW*0,SH*0,Screen.width,SH*0.07f),topLeft);
				
				
					GUI.Label (new Rect (SW * 0.92f, SH * 0.008f , Screen.width * 0f, Screen.height * 0f), Gun.currentRounds.ToString(), myskin.customStyles[0]);
				


				// Whole percentage of health left, e.g. 750 of 1000 gives 75.
				percenthealth = (int)(MAX_HEALTH/INITIAL_HEALTH*100);
				 // At full health on a 1280-wide screen the bar is about 633 pixels wide; at 500
				 // health it is about 317.
				 GUI.DrawTexture(new Rect(SW * 0.117f, SH * 0.0178f, SW * 0.4948f*currentHealth/INITIAL_HEALTH, SH * 0.035f), clockFG);		
				
					// Font size is the screen width divided by 40, e.g. 32 at 1280; screens that
					// match no listed size keep the current size.
					if(Screen.width == 1280 && Screen.height == 800)
				{
					myskin.customStyles[0].fontSize = (Screen.width / 40);
					GUI.Label (new Rect (SW * 0.74f, SH * 0.008f , 0 , 0), score.ToString(), myskin.customStyles[0]);	
			
					
				}
				
				else if(Screen.width == 1024 && Screen.height == 600)
				
				{
					myskin.customStyles[0].fontSize = (Screen.width / 40);
					myskin.customStyles[1].fontSize = Screen.width / 20 ;

					GUI.Label (new Rect (SW * 0.74f, SH * 0.008f , 0 , 0), score.ToString(), myskin.customStyles[0]);	
			
			
				}
				
				else if(Screen.width == 854 && Screen.height == 480)
				
				{
					myskin.customStyles[0].fontSize = (Screen.width / 40);
					GUI.Label (new Rect (SW * 0.74f, SH * 0.008f, 0 , 0), score.ToString(), myskin.customStyles[0]);	
			
			
				}
				
				else if(Screen.width == 800 && Screen.height == 480)
				
				{
					myskin.customStyles[0].fontSize = (Screen.width / 40);
					GUI.Label (new Rect (SW * 0.74f , SH * 0.008f, 0 , 0), score.ToString(), myskin.customStyles[0]);	
			
			
				}
				
				else if(Screen.width == 480 && Screen.height == 320)
				
				{
					myskin.customStyles[0].fontSize = (Screen.width / 40);
					GUI.Label (new Rect (SW * 0.74f , SH * 0.008f, 0 , 0), score.ToString(), myskin.customStyles[0]);	
			
			
				}
				
				else
				
				{
				
					GUI.Label (new Rect (SW * 0.74f , SH * 0.008f, 0 , 0), score.ToString(), myskin.customStyles[0]);	
			
				}
				
			if (GUI.Button(new Rect(SW * 0.89f , SH * 0.49f , SW * 0.077f , SH * 0.08f* 1.7f), "", myskin.customStyles[25]))
					{			
					
						lockIdleAnimation();
						Reload();	
					}	
				
				
				
			
				GUI.Button(new Rect(SW * 0.85f , SH * 0.66f , SW * 0.1f , SH * 0.18f), "", myskin.customStyles[2]);
				
				
				// Advances the frame counter first, then draws the matching texture; any value
				// outside 1 to 19 shows the first frame.
				EquilizerFunction();
					
					if(equilizercount==1) 
						GUI.DrawTexture (new Rect (SW * 0.91f, SH *0.88f, SW * 0.05f, SH * 0.05f * 1.6f), equilizer1);
						else if(equilizercount==2)
					GUI.DrawTexture (new Rect (SW * 0.91f, SH *0.88f, SW * 0.05f, SH * 0.05f * 1.6f), equilizer2);
					else if(equilizercount==3)
					GUI.DrawTexture (new Rect (SW * 0.91f, SH *0.88f, SW * 0.05f, SH * 0.05f * 1.6f), equilizer3);
					
					else if(equilizercount==4)	
					GUI.DrawTexture (new Rect (SW * 0.91f, SH *0.88f, SW * 0.05f, SH * 0.05f * 1.6f), equilizer4);
					else if(equilizercount==5)
					GUI.DrawTexture (new Rect (SW * 0.91f, SH *0.88f, SW * 0.05f, SH * 0.05f * 1.6f), equilizer5);
					else if(equilizercount==6)
					GUI.DrawTexture (new Rect (SW * 0.91f, SH *0.88f, SW * 0.05f, SH * 0.05f * 1.6f), equilizer6);
					
					else if(equilizercount==7)	
					GUI.DrawTexture (new Rect (SW * 0.91f, SH *0.88f, SW * 0.05f, SH * 0.05f * 1.6f), equilizer7);
					else if(equilizercount==8)
					GUI.DrawTexture (new Rect (SW * 0.91f, SH *0.88f, SW * 0.05f, SH * 0.05f * 1.6f), equilizer8);
					else if(equilizercount==9)
					GUI.DrawTexture (new Rect (SW * 0.91f, SH *0.88f, SW * 0.05f, SH * 0.05f * 1.6f), equilizer9);
					
					else if(equilizercount==10) 
						GUI.DrawTexture (new Rect (SW * 0.91f, SH *0.88f, SW * 0.05f, SH * 0.05f * 1.6f), equilizer10);
					else if(equilizercount==11)
					GUI.DrawTexture (new Rect (SW * 0.91f, SH *0.88f, SW * 0.05f, SH * 0.05f * 1.6f), equilizer11);
					else if(equilizercount==12)
					GUI.DrawTexture (new Rect (SW * 0.91f, SH *0.88f, SW * 0.05f, SH * 0.05f * 1.6f), equilizer12);
					
					else if(equilizercount==13)	
					GUI.DrawTexture (new Rect (SW * 0.91f, SH *0.88f, SW * 0.05f, SH * 0.05f * 1.6f), equilizer13);
					else if(equilizercount==14)
					GUI.DrawTexture (new Rect (SW * 0.91f, SH *0.88f, SW * 0.05f, SH * 0.05f * 1.6f), equilizer14);
					else if(equilizercount==15)
					GUI.DrawTexture (new Rect (SW * 0.91f, SH *0.88f, SW * 0.05f, SH * 0.05f * 1.6f), equilizer15);
					
					else if(equilizercount==16) 
						GUI.DrawTexture (new Rect (SW * 0.91f, SH *0.88f, SW * 0.05f, SH * 0.05f * 1.6f), equilizer16);
					else if(equilizercount==17)
					GUI.DrawTexture (new Rect (SW * 0.91f, SH *0.88f, SW * 0.05f, SH * 0.05f * 1.6f), equilizer17);
					else if(equilizercount==18)
					GUI.DrawTexture (new Rect (SW * 0.91f, SH *0.88f, SW * 0.05f, SH * 0.05f * 1.6f), equilizer18);
					
					else if(equilizercount==19)	
					GUI.DrawTexture (new Rect (SW * 0.91f, SH *0.88f, SW * 0.05f, SH * 0.05f * 1.6f), equilizer19);
					else
					GUI.DrawTexture (new Rect (SW * 0.91f, SH *0.88f, SW * 0.05f, SH * 0.05f * 1.6f), equilizer1);
			}

		     // The scale matrix is set after all drawing in this call, so it affects the next
		     // OnGUI pass. The layout is already in the screen size read when the button was made
		     // (SW, SH), so both factors are 1 unless the screen changes size after that.
		     float rx = Screen.width/SW ;

		     float ry = Screen.height/SH ;

      
		     //then adjust the matrix to the game size and screen size ratio

		     GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1 ));


		} 
	
	
		

	/// <summary>
	/// Casts a ray through the centre of the main camera's view and reacts to the tag of the
	/// collider it hits. The debug lines are drawn from the previous shot's hit, since the raycast
	/// below overwrites hit.
	/// </summary>
	public virtual void  checkHit (){
		
		Ray ray = Camera.main.ViewportPointToRay (new Vector3(0.5F,0.5F,0));
		
		GameObject shotOrigin = GameObject.Find("ShotOrigin");
		
		Vector3 direction = hit.point - shotOrigin.transform.position;
		
		Vector3 reflectionDirection = Vector3.Reflect(direction,hit.normal);
		
		Debug.DrawLine ( shotOrigin.transform.position, hit.point, Color.red );
		
		Debug.DrawRay (hit.point, reflectionDirection, Color.green);

		
		if (Physics.Raycast (ray, out hit)) {
			
			// Each surface tag spawns its effect at the hit point and removes it after 0.25
			// seconds.
			if (hit.collider.tag == "dirt"){

			GameObject prefebDirtClone= (GameObject)Instantiate( prefebDirt, hit.point,transform.rotation);
				
				Destroy(prefebDirtClone, 0.25f);
				
			}
			
			if (hit.collider.tag == "metal")
				
				{

			GameObject prefabmetalClone= (GameObject)Instantiate( prefabmetal, hit.point,transform.rotation);
				
				// The metal sound plays only when the SoundOn preference is the string True.
				if (PlayerPrefs.GetString("SoundOn") == "True")
			
					AudioSource.PlayClipAtPoint(metalSound,transform.position);
				
					Destroy(prefabmetalClone, 0.25f);
				
				}
				
			if (hit.collider.tag == "wood")
				
				{


			GameObject prefabwoodClone= (GameObject)Instantiate( prefabwood, hit.point,transform.rotation);

					Destroy(prefabwoodClone, 0.25f);
				
				}
				
			if (hit.collider.tag == "concrete")
				
				{
			
			GameObject prefabconcreteClone= (GameObject)Instantiate( prefabconcrete, hit.point,transform.rotation);

					Destroy(prefabconcreteClone, 0.25f);
				
				}
				
			if (hit.collider.tag == "water")
				
				{
		
			GameObject prefabwaterClone= (GameObject)Instantiate( prefabwater, hit.point,transform.rotation);

					Destroy(prefabwaterClone, 0.25f);
				
				}
				
			// Enemy-tagged hits are only counted here.
			if (hit.collider.tag == "Enemy")
			{
				counter++;
			}
			// Enemy1 and Enemy2 hits play the fall animation and destroy the object after 1.2
			// seconds, leaving time for the animation to play.
			if (hit.collider.tag == "Enemy1")
				
				{
					hit.collider.gameObject.animation.Play  ("Daying_on_back",PlayMode.StopAll);
				counter++;
				
				
					GameObject prefabwaterClone= (GameObject)Instantiate( prefabwater, hit.point,transform.rotation);
				
					Destroy(hit.collider.gameObject, 1.2f);	
					Destroy(prefabwaterClone, 0.25f);
				
				}else if (hit.collider.tag == "Enemy2"){
					counter++;
					hit.collider.gameObject.animation.Play  ("Daying_on_back",PlayMode.StopAll);
				
				
					GameObject prefabwaterClone= (GameObject)Instantiate( prefabwater, hit.point,transform.rotation);
				
					Destroy(hit.collider.gameObject, 1.2f);	
					Destroy(prefabwaterClone, 0.25f);
				
				}
			

			
		}
	}
	
	/// <summary>
	/// Acts on the collider from the last raycast, so it needs an earlier checkHit that hit
	/// something; otherwise hit.collider is null. The body is removed after 2 seconds.
	/// </summary>
	public virtual void HitEnemy()
	{
		counter = 0;		
		GameObject prefabwaterClone= (GameObject)Instantiate( prefabwater, hit.point,transform.rotation);
		Destroy(prefabwaterClone, 0.25f);
		
		hit.collider.gameObject.animation.Play  ("soldierDieFront",PlayMode.StopAll);
		
		
		
		Destroy(hit.collider.gameObject, 2);	

	}	
	
	
	public virtual void StartSoundAgain()

	{
		
		startFireSound = true;

	}
	
	
	
	
	/// <summary>
	/// Advances one step every fifth frame and wraps from 19 back to 1; at 60 frames per second a
	/// full cycle takes about 1.6 seconds.
	/// </summary>
	public virtual void  EquilizerFunction (){
		
		
			if(Time.frameCount%5==0)
		{
				
				
					if(equilizercount==19)
						 equilizercount=1;
					else	
						equilizercount++;
		}
	}
	
	
	public virtual void  delayFunction (){

		// At 60 frames per second the label flips six times a second. Update calls this when
		// bulletCount is below 16, while the check below reads Gun.currentRounds; the two normally
		// match.
		if(Time.frameCount%10 == 0)
			{
		
				// With more than 16 rounds in the gun the label is kept off instead of flipped.
				if(Gun.currentRounds > 16)
				 	delay=false;
				else
					delay = !delay;
		
			
			}
		
	
			
	}

}
