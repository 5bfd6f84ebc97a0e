using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the engine afresh, with empty PlayerPrefs and the scripts' shared flags at their start.</summary>
public abstract class Play
{
    protected static readonly string Prefs = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");

    protected Play()
    {
        File.Delete(Prefs);
        Engine.Reset(Prefs);
        MenuManager.isQuit = false;
        FireButton.bulletCount = 60;
        FireButton.Pause = false;
        EnemyAI.isBloodTexture = false;
        FPSInputController.attack = false;
        GamePlay.playerHealth = 100;
    }

    protected static bool Drawn(string what) => Engine.Drawn.Any(d => d.StartsWith(what));
    protected static bool Happened(string what) => Engine.Events.Contains(what);
    protected static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
}
