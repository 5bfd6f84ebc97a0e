/*
 * Drives the menu scene, scene 0, with clicks at screen points and key presses, then checks
 * PlayerPrefs, whether the music source and listener are on, which GUI button styles are drawn,
 * and the events recorded. Screens are reached by click sequences, such as (100, 290) for the
 * sound settings, or (100, 150) then (100, 290) for a locked mission.
 */
using UnityEngine;
using Xunit;

/// <summary>Scene 0, as the example builds it: MenuManager with its music, and circle2rotate.</summary>
public class MenuTests : Play
{
    [Fact]
    public void StartRewritesSoundSettingsAndCapsSavedCounts()
    {
        PlayerPrefs.SetString("MusicOn", "False");
        PlayerPrefs.SetString("SoundOn", "False");
        PlayerPrefs.SetInt("RocketAmount", 140);
        // Stored "False" values turn the music source off and the volume to 0, a saved
        // RocketAmount of 140 is cut to 99, and 5 health packs stay.
        PlayerPrefs.SetInt("HealthPacks", 5);
        Scenes.Build(0);
        Program.Run(1);
        Assert.False(Find<AudioSource>("Menu").enabled);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(99, PlayerPrefs.GetInt("RocketAmount"));
        Assert.Equal(5, PlayerPrefs.GetInt("HealthPacks"));

        // Values such as "off" or an empty string are rewritten to "True", and sound comes back
        // on.
        PlayerPrefs.SetString("MusicOn", "off");
        PlayerPrefs.SetString("SoundOn", "");
        Scenes.Build(0);
        Program.Run(1);
        Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.True(Find<AudioSource>("Menu").enabled);
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void SettingsTogglesAreSavedAndKeptForTheNextStart()
    {
        Scenes.Build(0);
        Program.Run(1);
        Program.Click(100, 290);
        // (400, 320) and (400, 430) toggle music and then sound off, saving "False" at once.
        Program.Click(400, 320);
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.False(Find<AudioSource>("Menu").enabled);
        Program.Click(400, 430);
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal(0f, AudioListener.volume);
        Program.Run(1);
        Assert.True(Drawn("button style 12 at 384,300"));
        // (100, 700) leaves settings for the screen with button style 8.
        Program.Click(100, 700);
        Program.Run(1);
        Assert.True(Drawn("button style 8"));

        // Reset keeps the prefs file, so the next start reads the saved toggles.
        Engine.Reset(Prefs);
        Scenes.Build(0);
        Program.Run(1);
        Assert.False(Find<AudioSource>("Menu").enabled);
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void LockedMissionBlinksAndOpenMissionLoadsItsLevel()
    {
        Scenes.Build(0);
        Program.Run(1);
        Program.Click(100, 150);
        Program.Click(100, 290);
        Program.Run(1);
        Assert.True(Drawn("texture missionTexture2"));
        Assert.False(Drawn("button style 27"));
        // The locked mission's texture blinks: it is drawn at first, hidden 45 frames later and
        // back after 20 more.
        Program.Run(45);
        Assert.False(Drawn("texture missionTexture2"));
        Program.Run(20);
        Assert.True(Drawn("texture missionTexture2"));

        Program.Click(100, 190);
        Program.Run(1);
        // Button style 27 at (896, 656) is 320×80, so the click at (1000, 690) hits it, shows the
        // loading indicator and loads level 1.
        Assert.True(Drawn("button style 27 at 896,656,320,80"));
        Program.Click(1000, 690);
        Assert.True(Happened("activity indicator (InversedLarge)"));
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void StoreButtonsOpenTheirAddresses()
    {
        Scenes.Build(0);
        Program.Run(1);
        // Each store button records an open event for its page; on IPhonePlayer the same click
        // records nothing.
        Program.Click(100, 450);
        Program.Click(100, 590);
        Assert.True(Happened("open https://play.google.com/store/search?q=zenromex&hl=en"));
        Assert.True(Happened("open https://play.google.com/store/apps/details?id=com.welveren.modern.bird.russian.hunters"));

        Engine.Events.Clear();
        Application.platform = RuntimePlatform.IPhonePlayer;
        Program.Click(100, 450);
        Assert.Empty(Engine.Events);
    }

    [Fact]
    public void EscapeLeavesSettingsOrOpensTheQuitPanel()
    {
        Scenes.Build(0);
        Program.Run(1);
        Program.Click(100, 290);
        // Escape from settings returns to the style 8 screen.
        Program.Key(KeyCode.Escape);
        Program.Run(1);
        Assert.True(Drawn("button style 8"));
        Assert.False(Drawn("button style 9"));

        Program.Click(100, 150);
        // Escape on the screen that (100, 150) opens brings up a panel with style 9; (100, 520)
        // closes it, and once Escape reopens it, (100, 360) quits.
        Program.Key(KeyCode.Escape);
        Program.Run(1);
        Assert.True(Drawn("button style 9 at 89.6,320"));
        Assert.False(Drawn("button style 22"));
        Program.Click(100, 520);
        Program.Run(1);
        Assert.False(Drawn("button style 9"));

        Program.Key(KeyCode.Escape);
        Program.Click(100, 360);
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void SpinnerTurnsWhileLoading()
    {
        Scenes.Build(0);
        Program.Run(3);
        // After 3 frames the circle has turned 1.8, and it is no longer drawn once (100, 150)
        // leaves the first screen.
        Assert.True(Drawn("texture circle at 409.6,76.8,25.6,25.6 turned 1.8"));
        Program.Click(100, 150);
        Program.Run(1);
        Assert.False(Drawn("texture circle"));
    }

    [Fact]
    public void LevelMusicPlaysOnlyWhenMusicIsOn()
    {
        PlayerPrefs.SetString("MusicOn", "True");
        Scenes.Build(1);
        Program.Run(1);
        // Level 1's Music source is unmuted under "True" and muted under "False".
        Assert.False(Find<AudioSource>("Music").mute);

        PlayerPrefs.SetString("MusicOn", "False");
        Scenes.Build(1);
        Program.Run(1);
        Assert.True(Find<AudioSource>("Music").mute);
    }
}
