/*
 * Walks the menu scene: the splash load, the buttons that open screens, the exit panel, links, the
 * store panels, sound settings, a button sprite and the spinner. The splash test boots and steps
 * time in small waits; the other tests start from Menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashShowsTheLoadThenOpensTheMenu()
    {
        Boot();
        Play("wait 2");
        Assert.Equal("00 %", TextOf("LoadingPercent"));

        // The stub's async load reaches progress 0.9 one frame after it starts, shown as 90 %. It
        // switches scenes at the end of the following frame, which the next short wait passes, and
        // the splash goes with the old scene.
        Play("wait 0.04");
        Assert.Equal(0.9f, Get<Image>("LoadingBar").fillAmount);
        Assert.Equal("90 %", TextOf("LoadingPercent"));

        Play("wait 0.02");
        Assert.True(Shown("MainScreen"));
        Assert.False(Shown("SplashCanvas"));
    }

    [Fact]
    public void MenuButtonsOpenTheirScreensAndBackReturns()
    {
        PlayerPrefs.SetInt("Cash", 40);
        Menu();
        Assert.Equal("40", TextOf("Cash"));

        Play("MainMenu Play", "MissionsScreen SelectedMission 0");
        Assert.True(Shown("LevelsScreen"));
        Play("LevelsScreen Back");
        Assert.True(Shown("MissionsScreen"));
        Play("key Escape");
        Assert.True(Shown("MainScreen"));

        Play("MainMenu Settings");
        Assert.True(Shown("SettingsScreen"));
        Play("MainMenu Store");
        Assert.True(Shown("StoreScreen"));
        Play("MainMenu ChangeLanguage");
        Assert.True(Shown("LanguageScreen"));
        Assert.True(Logged("StorePress") && Logged("ChangeLanguagePress"));
    }

    [Fact]
    public void ExitPanelAsksForAnAdAndYesQuits()
    {
        Menu();
        // No Chartboost ad was readied, so the exit panel's request finds none cached.
        Printed();
        Play("MainMenu Exit");
        Assert.True(Logged("ExitPanel"));
        Assert.Contains("Chartboost: no interstitial cached", Printed());

        Play("ExitScreen No");
        Assert.True(Shown("MainScreen"));
        Assert.True(Logged("NoPressOnExitScreen"));

        Play("MainMenu Exit", "ExitScreen Yes");
        Assert.True(Logged("ApplicationQuit"));
        // The stub's Quit sets isPlaying to false.
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void MoreGamesAndRateUsOpenTheirPages()
    {
        Menu();
        Play("MainMenu MoreGames", "MainMenu RateUs");
        string printed = Printed();
        Assert.Contains("OpenURL: https://example.com/more-games", printed);
        // The rate-us link ends with Application.identifier, which is a fixed string in the stub.
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=" + Application.identifier, printed);
        Assert.True(Logged("RateUsPress"));
    }

    [Fact]
    public void PackButtonShowsItsPackAndComesBackAfterTenSeconds()
    {
        Menu();
        Play("MainMenu Store", "KnifePack ShowInfo");
        Assert.Equal("Knife", TextOf("PackName"));
        Assert.False(Shown("KnifePack"));

        Play("wait 10");
        Assert.True(Shown("KnifePack"));
    }

    [Fact]
    public void NoCashPanelYesAddsCashAndNoCloses()
    {
        Menu();
        // Cash starts at 0, so Yes makes it 100 both on screen and in PlayerPrefs; No then closes
        // the panel and leaves 100.
        Play("MainMenu Store", "NoCashPanel SetActive true", "NoCashPanel Yes");
        Assert.Equal("100", TextOf("Cash"));
        Assert.Equal(100, PlayerPrefs.GetInt("Cash"));
        Assert.False(Shown("NoCashPanel"));

        Play("NoCashPanel SetActive true", "NoCashPanel No");
        Assert.False(Shown("NoCashPanel"));
        Assert.Equal("100", TextOf("Cash"));
    }

    [Fact]
    public void SettingsSwitchTheClickAndTheMusic()
    {
        Menu();
        var music = Object.FindObjectOfType<SoundController>().bgMusicSource;
        Assert.True(music.isPlaying);
        Printed();
        Play("MainMenu Settings");
        Assert.Contains("Sound: ButtonClick", Printed());

        // The output was emptied after the click, so the last check covers SetSound through Play,
        // and with sound off no click is printed. SetMusic turns the music off, and a second call
        // turns it back on.
        Play("SettingsScreen SetSound", "SettingsScreen SetMusic");
        Assert.False(music.isPlaying);
        Play("SettingsScreen SetMusic", "MainMenu Play");
        Assert.True(music.isPlaying);
        Assert.DoesNotContain("Sound: ButtonClick", Printed());
    }

    [Fact]
    public void ButtonTakesItsPictureFromTheSpriteHandler()
    {
        Menu();
        Assert.Equal("PlaySprite", Get<Image>("PlayButton").sprite.name);
    }

    [Fact]
    public void SpinnerTurnsClockwiseAtItsSpeed()
    {
        Menu();
        float before = Get<Transform>("Spinner").eulerAngles.z;
        Play("wait 1");
        // Clockwise lowers z, so before minus after, plus 360, modulo 360 gives the turn: from 10
        // to 280 this is 90. The last argument of Assert.Equal compares to one decimal place, so
        // the test expects 90 degrees in one second.
        float turned = (before - Get<Transform>("Spinner").eulerAngles.z + 360) % 360;
        Assert.Equal(90, turned, 1);
    }
}
