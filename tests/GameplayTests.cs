/*
 * Plays whole level scenes: Scenes.Build lays out a level, Program.Run steps frames, and Touch,
 * Key and Click feed input before the asserts read the scripts' static fields, PlayerPrefs and the
 * engine's lists of drawn items and events. The Play base resets all of this first, so each test
 * starts with 60 rounds and no pause.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A level scene as the example builds it: FireButton, enimieslength and Statements.</summary>
public class GameplayTests : Play
{
    static FireButton Hud => Find<FireButton>("HUD");

    static void ClearLevel(int level, string name = null)
    {
        Scenes.Build(level);
        // The name is set after Build but before the first frame, so the level runs under that
        // name from its start.
        if (name != null) Application.loadedLevelName = name;
        Program.Run(1);
        // With no head-tagged objects left, the following 3 frames reach the level-clear state the
        // tests check.
        foreach (var head in GameObject.FindGameObjectsWithTag("head")) Object.Destroy(head);
        Program.Run(3);
    }

    [Fact]
    public void TouchInTheFireAreaShootsTheNearestEnemy()
    {
        Scenes.Build(1);
        Program.Run(1);
        // Each touched frame fires one round: 60 − 3 = 57, and the gun and HUD counts stay equal.
        Program.Touch(1150, 150, 3);
        Assert.Equal(57, Gun.currentRounds);
        Assert.Equal(57, FireButton.bulletCount);
        Assert.True(Happened("sound empty_sound"));
        Assert.True(Find<Animation>("PlayerSolider").IsPlaying("shootFrontPlayerAnim"));
        Assert.True(Find<Animation>("Enemy1").IsPlaying("Daying_on_back"));
        Assert.False(Find<Animation>("Enemy2").IsPlaying("Daying_on_back"));
        Assert.True(Hud.GunFire.activeSelf);
        Assert.True(Hud.weaponSystem.currentGun.fire);
        Assert.Contains(Engine.Objects, o => o.name == "prefabwater(Clone)");
        // 15 frames later the water clone and the muzzle flash are gone; 60 more remove the dead
        // Enemy1 and leave the score at 19.
        Program.Run(15);
        Assert.DoesNotContain(Engine.Objects, o => o.name == "prefabwater(Clone)");
        Assert.False(Hud.GunFire.activeSelf);
        Program.Run(60);
        Assert.Null(GameObject.Find("Enemy1"));
        Assert.Equal(19, FireButton.score);
    }

    [Fact]
    public void EmptyGunDoesNotFire()
    {
        // Set before Build, so the level starts with an empty gun and a touch changes nothing.
        FireButton.bulletCount = 0;
        Scenes.Build(1);
        Program.Run(1);
        Program.Touch(1150, 150, 3);
        Assert.Equal(0, Gun.currentRounds);
        Assert.DoesNotContain("sound empty_sound", Engine.Events);
        Assert.False(Find<Animation>("Enemy1").IsPlaying("Daying_on_back"));
    }

    [Fact]
    public void XKeyFiresInTheWindowsEditorInsteadOfTouch()
    {
        Application.platform = RuntimePlatform.WindowsEditor;
        Scenes.Build(1);
        Program.Run(1);
        // In the Windows editor a touch does not fire, so all 60 rounds stay; two frames of the X
        // key spend two.
        Program.Touch(1150, 150, 3);
        Assert.Equal(60, Gun.currentRounds);
        Program.Key(KeyCode.X, 2);
        Assert.Equal(58, Gun.currentRounds);
        Assert.True(Find<Animation>("Enemy1").IsPlaying("Daying_on_back"));
    }

    [Fact]
    public void ReloadRefillsToCapacityAfterTwoAndAHalfSecondsAndFiresAgainAfterThree()
    {
        Scenes.Build(1);
        Program.Run(1);
        // 50 touched frames leave 10 rounds, and the RELOAD label blinks, so it is drawn on only
        // part of the next 20 frames.
        Program.Touch(1150, 150, 50);
        int shown = 0;
        for (int i = 0; i < 20; i++) { Program.Run(1); if (Drawn("label \"RELOAD\"")) shown++; }
        Assert.InRange(shown, 5, 15);

        Program.Key(KeyCode.I);
        Assert.True(Happened("sound Reload_sound"));
        Assert.True(Find<Animation>("PlayerSolider").IsPlaying("StandingReloadM4"));
        Program.Touch(1150, 150, 1);
        // Rounds stay at 10 through these 144 frames, the touch included, and refill within 5
        // more, about 150 frames after I, which is 2.5 s at 60 frames a second.
        Program.Run(144);
        Assert.Equal(10, Gun.currentRounds);
        Program.Run(5);
        Assert.Equal(60, Gun.currentRounds);
        Assert.Equal(60, FireButton.bulletCount);
        Assert.False(Drawn("label \"RELOAD\""));
        Assert.True(FireButton.dontPlayIdleAnimation);
        // 30 frames later the idle hold lifts and one touch fires again: 60 − 1 = 59.
        Program.Run(30);
        Assert.False(FireButton.dontPlayIdleAnimation);
        Assert.Equal(60, Gun.currentRounds);
        Program.Touch(1150, 150, 1);
        Assert.Equal(59, Gun.currentRounds);
    }

    [Fact]
    public void HudShowsRoundsScoreHealthAndPause()
    {
        Scenes.Build(1);
        Program.Run(1);
        // At the start the rounds label reads 60 and the clockFG bar is 633.3 wide; setting
        // MAX_HEALTH to 500 halves it to 316.7.
        Assert.True(Drawn("label \"60\""));
        Assert.True(Drawn("label \"18\" at 947.2"));
        Assert.True(Drawn("texture clockFG at 149.8,14.2,633.3,28"));
        FireButton.MAX_HEALTH = 500;
        Program.Run(1);
        Assert.True(Drawn("texture clockFG at 149.8,14.2,316.7,28"));
        // The last item drawn each frame takes three different values over ten frames.
        var icons = Enumerable.Range(0, 10).Select(_ => { Program.Run(1); return Engine.Drawn.Last(); }).Distinct();
        Assert.Equal(3, icons.Count());
        Program.Click(50, 100);
        Assert.True(FireButton.Pause);

        // At 1024×600 the HUD scales its own rectangles by 0.8 across and 0.75 down (633.3 × 0.8 ≈
        // 506.7, 28 × 0.75 = 21), leaving GUI.matrix at unit scale.
        Screen.width = 1024;
        Screen.height = 600;
        Scenes.Build(1);
        Program.Run(2);
        Assert.True(Drawn("texture clockFG at 119.8,10.7,506.7,21"));
        Assert.Equal("(1, 1, 1)", GUI.matrix.scale.ToString());
    }

    [Fact]
    public void BloodFlashClearsAfterTwoTenths()
    {
        Scenes.Build(1);
        Program.Run(1);
        // The flag draws a full-screen blood texture on the next frame and is cleared within 12
        // more.
        EnemyAI.isBloodTexture = true;
        Program.Run(1);
        Assert.True(Drawn("texture BloodTexture at 0,0,1280,800"));
        Program.Run(12);
        Assert.False(EnemyAI.isBloodTexture);
        Program.Run(1);
        Assert.False(Drawn("texture BloodTexture"));
    }

    [Fact]
    public void NoHealthEndsTheGameAndStopsTime()
    {
        Scenes.Build(1);
        Program.Run(1);
        FireButton.MAX_HEALTH = 0;
        Program.Run(1);
        Assert.True(FireButton.gameover);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void LastHeadGoneClearsTheLevelAndNextLoadsTheNextOne()
    {
        ClearLevel(1);
        // Right after clearing, the controller is off, one default video ad has been shown and
        // LevelStatus is 1, but the clear panel waits 54 more frames.
        Assert.False(Find<FPSController>("Player").enabled);
        Assert.Single(Engine.Events, "video ad shown (default)");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelStatus"));
        Assert.False(Drawn("texture flevelClear"));
        Program.Run(54);
        Assert.True(Drawn("texture flevelClear"));
        Assert.False(Find<FPSController>("Player").enabled);
        // The click at (100, 240) falls inside this 384×80 button at (85.3, 200), which loads
        // level 2 and saves it as CurrentLevel.
        Assert.True(Drawn("button style 0 at 85.3,200,384,80"));
        Program.Click(100, 240);
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(2, Application.loadedLevel);

        ClearLevel(3);
        Program.Run(60);
        // (100, 440) goes back to scene 0, where the menu clicks that show a locked mission in
        // MenuTests now draw button style 27.
        Program.Click(100, 440);
        Assert.Equal(0, Application.loadedLevel);
        Program.Click(100, 150);
        Program.Click(100, 290);
        Program.Run(1);
        Assert.True(Drawn("button style 27"));
    }

    [Fact]
    public void LastLevelHasNoNextButton()
    {
        ClearLevel(5);
        Program.Run(60);
        // After level 5, LevelStatus is 4 and only the style 1 button at y 400 is drawn, with no
        // next-level button at y 200.
        Assert.Equal(4, PlayerPrefs.GetInt("LevelStatus"));
        Assert.True(Drawn("button style 1 at 85.3,400"));
        Assert.False(Drawn("button style 0 at 85.3,200"));
    }

    [Fact]
    public void FinalSceneTurnsToThePlayerCamera()
    {
        // Run as a final scene, clearing switches to PlayerCamera and freezes the player's
        // rigidbody while the controller stays on, unlike a plain level.
        ClearLevel(1, "finalscene 5");
        Assert.False(Find<Camera>("FPSCamera").enabled);
        Assert.True(Find<Camera>("PlayerCamera").enabled);
        Assert.Equal(RigidbodyConstraints.FreezeAll, Find<Rigidbody>("Player").constraints);
        Assert.True(Find<FPSController>("Player").enabled);
    }

    [Fact]
    public void StatementShowsForTheFirstFiveSeconds()
    {
        Scenes.Build(3);
        Program.Run(1);
        // Level 3 draws statement3 1408 wide from x −128 to 1280, and it is gone after 300 frames,
        // 5 s at 60 frames a second.
        Assert.True(Drawn("texture statement3 at -128,80,1408,640"));
        Program.Run(300);
        Assert.False(Drawn("texture statement3"));
    }
}
