/*
 * Draws the game's main menu with immediate-mode GUI, choosing each pass between a main layer, a
 * settings layer, a level-select layer and a quit-confirmation layer from the flags issetting,
 * enterStore, levelScreen and isQuit. Awake restores the music and sound choices from PlayerPrefs
 * before the first frame, and Start resets the flags and slide positions and caps the stored item
 * counts. On the level-select layer, the stored LevelStatus decides whether a level shows a play
 * button or blinks a locked overlay. The overlay is timed by the Invoke chain Blink then
 * BlinkTrue. Starting a level shows the device activity indicator and then loads the scene with
 * the same build index.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public AudioSource music;
    public Texture p;
    public GUISkin guiSkin;
    public Texture settings;
    public GUIStyle play;
    public bool issetting;
    public Texture BG;
    public Texture texQuit;

    /// <summary>
    /// OnGUI derives these from Time.time as fractional floats, not whole counts. For example, at
    /// 3725.5 s hours is about 1.035, minutes is about 2.09, seconds is 5.5 and miliSeconds is 50.
    /// </summary>
    public float timeConsumed;
    public float seconds;
    public float minutes;
    public float hours;
    public float miliSeconds;
    /// <summary>
    /// Static, so it is shared with any other code that reads it. Escape clears it together with
    /// issetting, and while it is true the main-menu branch is skipped.
    /// </summary>
    public static bool enterStore;
    public bool help;
    bool buyRocket;
    bool buyHealth;

    bool warr1;
    bool warr2;

    /// <summary>
    /// Static fields keep their value across scene loads, which is why Start sets this back to
    /// false.
    /// </summary>
    public static bool levelScreen;
    
    /// <summary>
    /// Each level button sets its own flag and clears the other four, so at most one of these is
    /// true after any press.
    /// </summary>
    bool level1;
    bool level2;
    bool level3;
    bool level4;
    bool level5;

    /// <summary>
    /// Slide positions as fractions of the screen size. OnGUI eases moveit, moveCaution and
    /// moveExit toward their targets. Every back or cancel handler resets the whole set to the same
    /// start values Start uses.
    /// </summary>
    float moveit;
    float moveLevels;
    float moveCaution;
    float movedetails;
    float moveExit;
    float moveSetting;
    float moveRocket;
    float moveHealth;
    float moveRDia;
    float moveRGHButton;

    float moveLR;
    float moveLG;
    float moveLM;
    float moveLH;

    public Texture currentAmount;
    public Texture rocketDetail;
    public Texture healthDetail;
    public Texture warning1;
    public Texture warning2;

    public Texture missionTexture1;
    public Texture missionTexture2;
    public Texture missionTexture3;
    public Texture missionTexture4;
    public Texture missionTexture5;

    public Texture levelBG;

    /// <summary>
    /// Together these run the locked-level blink. once stops more than one Blink from being queued,
    /// and blinking decides whether the overlay is drawn. Each cycle shows the overlay for about
    /// 0.7 s and hides it for 0.3 s.
    /// </summary>
    bool blinking = true;
    bool once = true;

    /// <summary>
    /// Start raises it, and most menu actions lower it again.
    /// </summary>
    public static bool loading = false;
    /// <summary>
    /// While true, the main-menu branch is skipped and the quit layer is drawn on top.
    /// </summary>
    public static bool isQuit = false;

    /// <summary>
    /// Any stored value other than exactly "False", including a key that was never set, counts as
    /// on. The result is written back, so the key always holds "True" or "False" afterwards.
    /// </summary>
    void Awake()
    {
        // Invoke delays and the smoothDeltaTime easing both scale with timeScale, so it is set to
        // 1 here for the blink and slides to run at normal speed.
        Time.timeScale = 1;
        music.enabled = true;
        AudioListener.volume = 1f;

        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            PlayerPrefs.SetString("MusicOn", "False");
            music.enabled = false;
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("MusicOn", "True");
            music.enabled = true;
            PlayerPrefs.Save();
        }

        // Sound is applied to the global AudioListener volume, so muting it silences every source,
        // the music included. The music setting only enables or disables the one music source.
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            AudioListener.volume = 0f;
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            AudioListener.volume = 1f;
            PlayerPrefs.Save();
        }
    }

    void loadingDone()
    {
        loading = false;
    }

    void Start()
    {
        // levelScreen is static and survives a scene load, so it is cleared here and the menu
        // opens on the main layer.
        loading = true;
        levelScreen = false;

        timeConsumed = Time.time;
        // These start values are repeated in every back and cancel handler below, so a change here
        // has to be made in each place.
        moveit = -0.3f;
        moveLevels = -0.3f;
        moveCaution = 1.1f;
        movedetails = 1.1f;

        moveLR = 1.289f;
        moveLG = 1.385f;
        moveLH = 1.48f;
        moveLM = 1.691f;

        moveExit = -0.5f;
        moveSetting = -0.5f;
        moveRocket = -0.2f;
        moveHealth = 1.1f;
        moveRDia = 1f;
        moveRGHButton = 1.035f;

        warr1 = false;
        warr2 = false;

        // Caps the stored count at 99. A stored 120 becomes 99, and values below 99 are left as
        // they are.
        if (PlayerPrefs.GetInt("RocketAmount") >= 99)
        {
            PlayerPrefs.SetInt("RocketAmount", 99);
        }

        if (PlayerPrefs.GetInt("HealthPacks") >= 99)
        {
            PlayerPrefs.SetInt("HealthPacks", 99);
        }
    }

    /// <summary>
    /// Unity can call OnGUI several times per frame, once for each GUI event. The easing steps and
    /// the clock fields are therefore updated on every call, not once per frame.
    /// </summary>
    void OnGUI()
    {
        // Drawn first so that every layer below paints over it.
        GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width, Screen.height), BG);

        // Each call moves the value the fraction 1.5 × smoothDeltaTime of its remaining distance.
        // At 60 fps that is about 0.025, so moveit goes from -0.3 to about -0.2925 on the first
        // call.
        moveit = Mathf.Lerp(moveit, 0f, 1.5f * Time.smoothDeltaTime);
        moveCaution = Mathf.Lerp(moveCaution, 0.4f, 1.5f * Time.smoothDeltaTime);
        timeConsumed = Time.time;

        // Worked from Time.time = 3725.5: 3725.5/3600 is about 1.035 hours, 62.09 % 60 is about
        // 2.09 minutes, 3725.5 % 60 is 5.5 seconds, and (0.5 × 100) % 60 gives 50.
        hours = (timeConsumed / 3600) % 24;
        minutes = (timeConsumed / 60) % 60;
        seconds = timeConsumed % 60;
        miliSeconds = ((timeConsumed % 1) * 100) % 60;

        // Set before any button is drawn, so the customStyles indices used below refer to this
        // skin.
        GUI.skin = guiSkin;

        // Escape backs out one layer: from settings or the store it returns to the main menu, and
        // from the main menu it opens the quit confirmation. It is read in the repaint pass alone,
        // which comes once a frame, so one press backs out only one layer.
        if (Input.GetKeyUp(KeyCode.Escape) && Event.current.type == EventType.Repaint)
        {
            loading = false;
            if (!issetting && !enterStore)
            {
                MenuManager.isQuit = true;
            }
            else
            {
                enterStore = false;
                issetting = false;
            }
        }

        // The main layer and the settings layer are drawn only when no quit, store or level-select
        // layer is active.
        if (!MenuManager.isQuit && !enterStore && !MenuManager.levelScreen)
        {
            if (issetting)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), settings);
                // The toggle uses style 11 while on and style 12 while off at the same rect, so it
                // looks like one button changing state. A press flips the stored value, applies it
                // and saves it.
                if (PlayerPrefs.GetString("MusicOn") == "True")
                {    
                    if (GUI.Button(new Rect(Screen.width * 0.30f, Screen.height * 0.375f, Screen.width * 0.06f, Screen.height * 0.07f), string.Empty, guiSkin.customStyles[11]))
                    {
                        PlayerPrefs.SetString("MusicOn", "False");
                        music.enabled = false;
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(Screen.width * 0.30f, Screen.height * 0.375f, Screen.width * 0.06f, Screen.height * 0.07f), string.Empty, guiSkin.customStyles[12]))
                    {
                        PlayerPrefs.SetString("MusicOn", "True");
                        music.enabled = true;
                        PlayerPrefs.Save();
                    }
                }

                // Same toggle pattern as music, placed lower on the screen and acting on the
                // listener volume.
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    if (GUI.Button(new Rect(Screen.width * 0.30f, Screen.height * 0.52f, Screen.width * 0.06f, Screen.height * 0.07f), string.Empty, guiSkin.customStyles[11]))
                    {
                        PlayerPrefs.SetString("SoundOn", "False");

                        AudioListener.volume = 0f;

                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(Screen.width * 0.30f, Screen.height * 0.52f, Screen.width * 0.06f, Screen.height * 0.07f), string.Empty, guiSkin.customStyles[12]))
                    {
                        PlayerPrefs.SetString("SoundOn", "True");
                        AudioListener.volume = 1f;

                        PlayerPrefs.Save();
                    }
                }

                #region Button
                // The click result of this layout button is not checked, so it only displays
                // texture p in the play style.
                GUI.skin.button = play;
                GUILayout.Button(p);
                // The back button leaves settings and resets the slide positions to their start
                // values.
                if (GUI.Button(new Rect(Screen.width * 0.07f, Screen.height * 0.86f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[0]))
                {
                    moveLevels = -0.3f;
                    moveit = -0.3f;
                    moveCaution = 1.1f;
                    moveExit = -0.5f;
                    moveSetting = -0.5f;
                    moveRocket = -0.2f;
                    moveHealth = 1.1f;
                    warr1 = false;
                    warr2 = false;
                    moveRDia = 1f;
                    moveRGHButton = 1.035f;

                    moveLR = 1.289f;
                    moveLG = 1.385f;
                    moveLH = 1.48f;
                    moveLM = 1.691f;

                    issetting = false;
                }
                #endregion

                // The early return keeps the main-menu buttons below from being drawn over the
                // settings screen.
                return;
            }

            #region Start Menu
            // Opens settings by setting issetting; from the next pass the settings branch above
            // takes over.
            if (GUI.Button(new Rect(Screen.width * 0.07f, Screen.height * 0.35f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[8]))
            {
                issetting = true;
                loading = false;
            }

            #region Button
            GUI.skin.button = play;
            GUILayout.Button(p);
            #endregion

            // Opens level select with all slides reset. Setting levelScreen excludes this branch
            // from the next pass onward.
            if (GUI.Button(new Rect(Screen.width * 0.07f, Screen.height * 0.18f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[1]))
            {
                loading = false;
                
                moveit = -0.3f;
                moveLevels = -0.3f;
                moveCaution = 1.1f;
                moveExit = -0.5f;
                moveSetting = -0.5f;
                moveRocket = -0.2f;
                moveHealth = 1.1f;
                warr1 = false;
                warr2 = false;
                moveRDia = 1f;
                moveRGHButton = 1.035f;

                moveLR = 1.289f;
                moveLG = 1.385f;
                moveLH = 1.48f;
                moveLM = 1.691f;

                issetting = false;
                levelScreen = true;
            }

            // Opens an external store search page in the browser, except on the iPhone player.
            if (GUI.Button(new Rect(Screen.width * 0.07f, Screen.height * 0.52f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[4]))
            {
                loading = false;
                if (Application.platform != RuntimePlatform.IPhonePlayer)
                {
                    Application.OpenURL("https://play.google.com/store/search?q=zenromex&hl=en");
                }
            }

            // Opens an external store page in the browser on every platform.
            if (GUI.Button(new Rect(Screen.width * 0.07f, Screen.height * 0.69f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[7]))
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.welveren.modern.bird.russian.hunters");
                loading = false;
            }
            #endregion
        }
        // This branch and the main branch are exclusive, because the main branch requires
        // levelScreen to be false and the quit layer forces it false.
        if (MenuManager.levelScreen)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), levelBG);

            // Each level button also puts moveCaution back at 1.1, so the caution panel slides in
            // again from off-screen.
            if (GUI.Button(new Rect(Screen.width * 0.07f, Screen.height * 0.21f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[22]))
            {
                moveCaution = 1.1f;
                level2 = false;
                level3 = false;
                level4 = false;
                level5 = false;
                level1 = true;
            }
            if (GUI.Button(new Rect(Screen.width * 0.07f, Screen.height * 0.33f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[23]))
            {
                moveCaution = 1.1f;
                level1 = false;
                level3 = false;
                level4 = false;
                level5 = false;
                level2 = true;
            }
            if (GUI.Button(new Rect(Screen.width * 0.07f, Screen.height * 0.45f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[24]))
            {
                moveCaution = 1.1f;
                level2 = false;
                level1 = false;
                level4 = false;
                level5 = false;
                level3 = true;
            }
            if (GUI.Button(new Rect(Screen.width * 0.07f, Screen.height * 0.57f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[25]))
            {
                moveCaution = 1.1f;
                level2 = false;
                level3 = false;
                level1 = false;
                level5 = false;
                level4 = true;
            }
            if (GUI.Button(new Rect(Screen.width * 0.07f, Screen.height * 0.69f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[26]))
            {
                moveCaution = 1.1f;
                level2 = false;
                level3 = false;
                level4 = false;
                level1 = false;
                level5 = true;
            }

            // Leaves level select and resets all slides. The selected level flag is kept, so it is
            // still set the next time level select opens.
            if (GUI.Button(new Rect(Screen.width * 0.07f, Screen.height * 0.82f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[0]))
            {
                moveit = -0.3f;
                moveLevels = -0.3f;
                moveCaution = 1.1f;
                moveExit = -0.5f;
                moveSetting = -0.5f;
                moveRocket = -0.2f;
                moveHealth = 1.1f;
                warr1 = false;
                warr2 = false;
                moveRDia = 1f;
                moveRGHButton = 1.035f;

                moveLR = 1.289f;
                moveLG = 1.385f;
                moveLH = 1.48f;
                moveLM = 1.691f;

                MenuManager.levelScreen = false;
            }

            // Level n is unlocked when LevelStatus is at least n−1. For example, a stored 2
            // unlocks levels 1 to 3. While a level is selected, moveCaution eases toward 0.6 in
            // the same call after the 0.4 step near the top.
            if (level1)
            {
                moveCaution = Mathf.Lerp(moveCaution, 0.6f, 1.5f * Time.smoothDeltaTime);
                if (PlayerPrefs.GetInt("LevelStatus") >= 0)
                {
                    if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.82f, Screen.width * 0.25f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[27]))
                    {
                        // The indicator is started before the synchronous scene load, so it is
                        // visible while the next scene loads. The build index matches the level
                        // number.
                        Load();
                        Application.LoadLevel(1);
                    }
                }
                else
                {
                    if (blinking && once)
                    {
                        Invoke("Blink", 0.7f);
                        once = false;
                    }
                }
            }

            if (level2)
            {
                moveCaution = Mathf.Lerp(moveCaution, 0.6f, 1.5f * Time.smoothDeltaTime);
                if (PlayerPrefs.GetInt("LevelStatus") >= 1)
                {
                    if (GUI.Button(new Rect(Screen.width * 0.78f, Screen.height * 0.82f, Screen.width * 0.12f, Screen.height * 0.12f), string.Empty, guiSkin.customStyles[27]))
                    {
                        Load();
                        Application.LoadLevel(2);
                    }                    
                }
                else
                {
                    // While blinking is true, the locked texture is drawn over this level's own
                    // button, so the button appears to flash.
                    if (blinking)
                    {
                        GUI.DrawTexture(new Rect(Screen.width * 0.07f, Screen.height * 0.33f, Screen.width * 0.3f, Screen.height * 0.1f), missionTexture2);
                        if (once)
                        {
                            Invoke("Blink", 0.7f);
                            once = false;
                        }
                    }
                }
            }

            if (level3)
            {
                moveCaution = Mathf.Lerp(moveCaution, 0.6f, 1.5f * Time.smoothDeltaTime);
                if (PlayerPrefs.GetInt("LevelStatus") >= 2)
                {
                    if (GUI.Button(new Rect(Screen.width * 0.78f, Screen.height * 0.82f, Screen.width * 0.12f, Screen.height * 0.12f), string.Empty, guiSkin.customStyles[27]))
                    {
                        Load();
                        Application.LoadLevel(3);
                    }
                }
                else
                {
                    if (blinking)
                    {
                        GUI.DrawTexture(new Rect(Screen.width * 0.07f, Screen.height * 0.45f, Screen.width * 0.3f, Screen.height * 0.1f), missionTexture3);

                        // Only one Blink is queued at a time. Blink sets once back to true, which
                        // lets the next cycle be queued.
                        if (once)
                        {
                            Invoke("Blink", 0.7f);
                            once = false;
                        }
                    }
                }
            }

            if (level4)
            {
                moveCaution = Mathf.Lerp(moveCaution, 0.6f, 1.5f * Time.smoothDeltaTime);
                if (PlayerPrefs.GetInt("LevelStatus") >= 3)
                {
                    if (GUI.Button(new Rect(Screen.width * 0.78f, Screen.height * 0.82f, Screen.width * 0.12f, Screen.height * 0.12f), string.Empty, guiSkin.customStyles[27]))
                    {
                        Load();
                        Application.LoadLevel(4);
                    }
                }
                else
                {
                    if (blinking)
                    {
                        GUI.DrawTexture(new Rect(Screen.width * 0.07f, Screen.height * 0.57f, Screen.width * 0.3f, Screen.height * 0.1f), missionTexture4);

                        if (once)
                        {
                            Invoke("Blink", 0.7f);
                            once = false;
                        }
                    }
                }
            }

            if (level5)
            {
                moveCaution = Mathf.Lerp(moveCaution, 0.6f, 1.5f * Time.smoothDeltaTime);
                if (PlayerPrefs.GetInt("LevelStatus") >= 4)
                {
                    if (GUI.Button(new Rect(Screen.width * 0.78f, Screen.height * 0.82f, Screen.width * 0.12f, Screen.height * 0.12f), string.Empty, guiSkin.customStyles[27]))
                    {
                        Load();
                        Application.LoadLevel(5);
                    }
                }
                else
                {
                    if (blinking)
                    {
                        GUI.DrawTexture(new Rect(Screen.width * 0.07f, Screen.height * 0.69f, Screen.width * 0.3f, Screen.height * 0.1f), missionTexture5);

                        if (once)
                        {
                            Invoke("Blink", 0.7f);
                            once = false;
                        }
                    }
                }
            }
        }

        #region Quit Menu

        // Clears the other layer flags on every call so that only the quit confirmation stays
        // active.
        if (isQuit)
        {
            levelScreen = false;
            issetting = false;
            moveExit = Mathf.Lerp(moveExit, 0f, 1.5f * Time.smoothDeltaTime);
            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), texQuit);

            // The confirm button closes the application.
            if (GUI.Button(new Rect(Screen.width * 0.07f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[9]))
            {
                Application.Quit();
            }

            // The cancel button returns to the main menu with every slide reset, including
            // movedetails, which the back buttons elsewhere leave unchanged.
            if (GUI.Button(new Rect(Screen.width * 0.07f, Screen.height * 0.6f, Screen.width * 0.3f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[10]))
            {
                moveit = -0.3f;
                moveLevels = -0.3f;
                moveCaution = 1.1f;
                movedetails = 1.1f;
                moveExit = -0.5f;
                moveSetting = -0.5f;
                moveRocket = -0.2f;
                moveHealth = 1.1f;
                warr1 = false;
                warr2 = false;
                moveRDia = 1f;
                moveRGHButton = 1.035f;

                moveLR = 1.289f;
                moveLG = 1.385f;
                moveLH = 1.48f;
                moveLM = 1.691f;

                isQuit = false;
            }

            GUI.skin.button = play;
            GUILayout.Button(p);
        }
        #endregion
    }

    /// <summary>
    /// Hides the overlay, rearms once so a new cycle can be queued, and restores visibility 0.3 s
    /// later through BlinkTrue.
    /// </summary>
    void Blink()
    {
        blinking = false;
        once = true;
        Invoke("BlinkTrue",0.3f);
    }

    void BlinkTrue()
    {
        blinking = true;
    }

    /// <summary>
    /// Starts the handheld platform's large inverted activity indicator. Each level's play button
    /// calls it just before loading that level's scene.
    /// </summary>
    void Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
        Handheld.StartActivityIndicator();
    }
}
