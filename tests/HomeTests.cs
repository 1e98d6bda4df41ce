/*
 * Checks the Home scene: the starting coins, where Play leads, Escape handling, the music toggle
 * and progress kept across a player restart. Each test starts with empty prefs, so the first
 * checks see first-visit values.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests : GameTest
{
    static string Icon(string button)
    {
        return Field<Button>(button).GetComponent<Image>().sprite.name;
    }

    [Fact]
    public void FirstVisitGivesAHundredCoinsAndPlayOpensTheFirstOrTheSavedLevel()
    {
        Assert.Equal("100", Text("coins_text"));
        Do("PlayGame");
        Assert.Equal("level1", Scene);

        // Prefs are written directly, and going Home again shows that the page reads the saved
        // coins and level on each visit.
        DataManger.SaveCoins(30);
        DataManger.SaveCurrentLevel(7);
        Do("Home");
        Assert.Equal("30", Text("coins_text"));
        Do("PlayGame");
        Assert.Equal("level7", Scene);
    }

    [Fact]
    public void EscapeClosesTheSettingsFirstThenTogglesTheQuitPromptAndExitQuits()
    {
        // While the settings are open, the first Escape only closes them; the quit prompt waits
        // for the next Escape.
        Do("onSettingOpen", "key Escape");
        Assert.False(Named("Setting").activeSelf);
        Assert.False(Shown("quit_popup_object"));
        Do("key Escape");
        Assert.True(Shown("quit_popup_object"));
        Do("key Escape");
        Assert.False(Shown("quit_popup_object"));
        Do("exitApp");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void MusicTogglesFollowOneSavedSettingThatOutlivesScenesAndRestarts()
    {
        Do("muteBackgroundMusic");
        Assert.Equal(1, PlayerPrefs.GetInt("Muted"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("sound_off_sprite", Icon("musicToggleButton"));

        // In a level the same toggle switches the saved mute back off, and Sounds.pauseMusic turns
        // it on again.
        Do("PlayGame", "muteBackgroundMusic");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("music_on_sprite", Icon("musicToggleButton"));

        Do("add Sounds", "Sounds.pauseMusic");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("sound_off_sprite", Icon("musicToggleButton"));

        Do("Home");
        Assert.Single(Host.Objects, go => go.GetComponent<Dont_kil_background_music>() != null);
        Assert.Equal(1, Count("sound: Dont_kil_background_music"));

        PlayerPrefs.Save();
        // Saving, resetting the host and starting again shows that Muted was written to the prefs
        // file and read back at start.
        Host.Reset();
        Player.Start();
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void ProgressSurvivesARestartOfThePlayer()
    {
        Host.Reset();
        // Main reads commands from standard input: this run opens level1, labels four keys 4, 9, 6
        // and 7, types 4967 and waits for the clear.
        Console.SetIn(new StringReader("PlayGame\non passPopUP_Obj\nset btn1_text 4\nset btn2_text 9\nset btn3_text 6\nset btn4_text 7\n"
            + "ButtonOneClick\nButtonTwoClick\nButtonThreeClick\nButtonFourClick\nwait 4\n"));
        Player.Main();

        Host.Reset();
        Console.SetIn(new StringReader("PlayGame\n"));
        Player.Main();
        // The second run keeps the saved prefs: Play opens level2, and the 100 first-visit coins
        // have become 110 after the first clear.
        Assert.Equal("level2", Scene);
        Assert.Equal(110, DataManger.GetCoins());
    }
}
