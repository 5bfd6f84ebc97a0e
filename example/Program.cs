// The host's part, played on the engine stand-in in stubs/: it builds the scenes in code with blank
// placeholder art, runs frames of 1/60 s and takes the player's input as typed commands.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>Builds scene 0 (the menu) or a level scene 1-5, as Application.LoadLevel asks.</summary>
    public static void Build(int level)
    {
        // Clear marks every current object destroyed, empties Engine.Objects and drops pending
        // timers, so the old scene's behaviours get no more messages. It must run before any new
        // GameObject is made, because each constructor adds itself to Engine.Objects.
        Engine.Clear();
        Application.loadedLevel = level;
        Application.loadedLevelName = level == 0 ? "Menu" : "Level" + level;
        // The shared skin has 32 custom styles named "0" to "31", so a script reading
        // customStyles[n] for n below 32 gets a style whose name is its index.
        var skin = new GUISkin { name = "skin", customStyles = Enumerable.Range(0, 32).Select(i => new GUIStyle { name = i.ToString() }).ToArray() };
        if (level == 0)
        {
            var menu = new GameObject("Menu");
            // Fill passes over component fields such as AudioSource, so the music source is wired
            // here by hand. Fill returns the same behaviour, which lets the assignment chain onto
            // it.
            Fill(menu.AddComponent<MenuManager>(), skin).music = menu.AddComponent<AudioSource>();
            Fill(new GameObject("Spinner").AddComponent<circle2rotate>(), skin);
        }
        else
            Level(skin);
        Engine.Record("scene " + Application.loadedLevelName);
    }

    static void Level(GUISkin skin)
    {
        // The MainCamera tag, together with the Camera added below, is what lets Camera.main find
        // this object.
        var camera = new GameObject("FPSCamera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 1, 0);
        camera.AddComponent<GamePlay>();
        var player = new GameObject("Player");
        player.AddComponent<Rigidbody>();
        // The level's references are set before Fill runs at the end, and Fill only fills fields
        // that are still null, so it keeps them.
        var level = new GameObject("Level").AddComponent<enimieslength>();
        level.fpsController = player.AddComponent<FPSController>();
        level.fpsInputController = player.AddComponent<FPSInputController>();
        level.gunHandle = player.AddComponent<GunHanddle>();
        level.MainCamera = camera.AddComponent<Camera>();
        level.playerCamera = new GameObject("PlayerCamera").AddComponent<Camera>();
        level.FPSCamera = camera;
        level.player = player;
        Fill(level, skin);
        Fill(level.gameObject.AddComponent<Statements>(), skin);
        new GameObject("PlayerSolider").AddComponent<Animation>();
        new GameObject("ShotOrigin");

        var enemies = new GameObject("Enemies");
        // This builds two enemies under "Enemies": with i = 0 and 1 they stand at z = 10 and z =
        // 15. Each has a collider, an Animation and a child tagged "head".
        for (int i = 0; i < 2; i++)
        {
            var enemy = new GameObject("Enemy" + (i + 1)) { tag = "Enemy1" };
            enemy.transform.parent = enemies.transform;
            enemy.transform.position = new Vector3(0, 1, 10 + 5 * i);
            enemy.AddComponent<CapsuleCollider>();
            enemy.AddComponent<Animation>();
            new GameObject("Head") { tag = "head" }.transform.parent = enemy.transform;
        }

        var weapons = new GameObject("Weapons").AddComponent<GunManager>();
        weapons.currentGun = weapons.gameObject.AddComponent<Gun>();
        var hud = new GameObject("HUD");
        hud.AddComponent<AudioSource>();
        var fire = hud.AddComponent<FireButton>();
        fire.weaponSystem = weapons;
        fire.enemies = enemies;
        fire.player = fire.Player = player;
        Fill(fire, skin);

        var music = new GameObject("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<audiomanager>();
    }

    /// <summary>Gives each unset public field placeholder art named after it: textures, clips, styles,
    /// the skin, and blank inactive objects for prefabs and effects.</summary>
    static T Fill<T>(T behaviour, GUISkin skin) where T : MonoBehaviour
    {
        // Only fields that are still null are chosen, so any value set before the call stays as it
        // is.
        foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(behaviour) == null))
        {
            if (f.FieldType == typeof(GUISkin)) f.SetValue(behaviour, skin);
            else if (f.FieldType == typeof(GUIStyle)) f.SetValue(behaviour, new GUIStyle { name = f.Name });
            else if (f.FieldType == typeof(GameObject))
            {
                var blank = new GameObject(f.Name);
                // The blank is made inactive, so the frame loop, Find and the tag lookups all pass
                // over it.
                blank.SetActive(false);
                f.SetValue(behaviour, blank);
            }
            else if (f.FieldType.IsSubclassOf(typeof(UnityEngine.Object)) && !f.FieldType.IsSubclassOf(typeof(Component)))
            {
                var placeholder = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
                placeholder.name = f.Name;
                f.SetValue(behaviour, placeholder);
            }
        }
        return behaviour;
    }
}

public static class Program
{
    const string Usage = "commands: frames N | click X Y | key NAME [N] | touch X Y [N]";

    public static void Main()
    {
        // Reset clears the scene and sets the PlayerPrefs file, so it has to come before the first
        // Build.
        Engine.Reset("PlayerPrefs.txt");
        Scenes.Build(0);
        Console.WriteLine(Usage);
        string line;
        // The loop ends on a quit request or at the end of input. After that, the preferences are
        // written once.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Number reads an optional count. For example, "key Space" holds the key for 1 frame
            // and "key Space 30" holds it for 30. A bad number throws FormatException, which the
            // catch below handles.
            int Number(int i, int otherwise) => w.Length > i ? int.Parse(w[i]) : otherwise;
            try
            {
                // A blank line gives null here, which goes to the default case.
                switch (w.FirstOrDefault())
                {
                    case "frames": Run(Number(1, 1)); break;
                    case "click": Click(float.Parse(w[1]), float.Parse(w[2])); break;
                    case "key": Key(Enum.Parse<KeyCode>(w[1]), Number(2, 1)); break;
                    case "touch": Touch(float.Parse(w[1]), float.Parse(w[2]), Number(3, 1)); break;
                    // After an unknown command only the usage is printed, and Show is skipped.
                    // Events keep piling up until the next command that runs.
                    default: Console.WriteLine(Usage); continue;
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                Console.WriteLine(Usage);
                continue;
            }
            Show();
        }
        PlayerPrefs.Save();
    }

    /// <summary>Runs frames, building the scene that a frame asks to load after it.</summary>
    public static void Run(int frames)
    {
        for (int i = 0; i < frames && !Engine.QuitRequested; i++)
        {
            Engine.Frame();
            // The click is dropped after every frame, so it counts for one frame only, even if no
            // button took it.
            Input.click = null;
            // Build calls Clear, which sets PendingLevel back to -1, so a request is built only
            // once.
            if (Engine.PendingLevel >= 0) Scenes.Build(Engine.PendingLevel);
        }
    }

    /// <summary>A mouse click at a GUI point (top-left origin), then one frame.</summary>
    public static void Click(float x, float y)
    {
        Input.click = new Vector2(x, y);
        Run(1);
    }

    /// <summary>Holds the key for some frames, then releases it for one.</summary>
    public static void Key(KeyCode key, int frames = 1)
    {
        Input.keys.Add(key);
        Run(frames);
        // The key is released for one more frame so that GetKeyUp and the KeyUp GUI pass can see
        // it. With "key Escape 1", frame 1 sees the key go down and frame 2 sees it come up.
        Input.keys.Remove(key);
        Run(1);
    }

    /// <summary>A touch at a screen point (bottom-left origin), held for some frames.</summary>
    public static void Touch(float x, float y, int frames = 1)
    {
        Input.touches.Add(new Vector2(x, y));
        Run(frames);
        // Touches get no release frame. Every touch is cleared, including any added elsewhere.
        Input.touches.Clear();
    }

    /// <summary>Prints what the last frame drew, then what happened meanwhile, repeats counted.</summary>
    static void Show()
    {
        Console.WriteLine($"-- frame {Time.frameCount}, {Time.time:0.00} s, {Application.loadedLevelName}");
        // Engine.Objects holds child objects as well as their parents, so each source turns up
        // more than once. Distinct removes the repeats. Inactive objects are included.
        var sources = Engine.Objects.SelectMany(o => o.GetComponentsInChildren(typeof(AudioSource))).Cast<AudioSource>().Distinct();
        Console.WriteLine($"  audio: {string.Join(", ", sources.Select(a => a.gameObject.name + (a.enabled && !a.mute ? " on" : " off")))}; listener volume {AudioListener.volume}");
        // A key that was never saved shows as empty, because GetString returns "".
        Console.WriteLine("  saved: " + string.Join(", ", new[] { "MusicOn", "SoundOn", "LevelStatus", "CurrentLevel" }.Select(k => k + " " + PlayerPrefs.GetString(k)))
            + $"; Pause {FireButton.Pause}, gameover {FireButton.gameover}"
            + (GameObject.Find("Player")?.GetComponent<FPSController>() is FPSController c ? $", controls {(c.enabled ? "on" : "off")}" : ""));
        // Frame clears Drawn before each GUI pass, so this lists only the last pass, the repaint.
        foreach (var d in Engine.Drawn) Console.WriteLine("  " + d);
        for (int i = 0, n; i < Engine.Events.Count; i += n)
        {
            // Only neighbouring events that are equal are merged. For example, "sound a", "sound
            // a", "log x" prints "sound a (x2)" and then "log x".
            for (n = 1; i + n < Engine.Events.Count && Engine.Events[i + n] == Engine.Events[i]; n++) { }
            Console.WriteLine("  * " + Engine.Events[i] + (n > 1 ? $" (x{n})" : ""));
        }
        // The list is cleared so that the next Show reports only new events.
        Engine.Events.Clear();
    }
}
