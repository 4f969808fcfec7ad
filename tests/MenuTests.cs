/*
 * Checks the start menu through taps and slides: the stored highscore it shows, how the
 * how-to-play and settings panels toggle and close each other, how mute, unmute and the volume
 * slider store their settings and set how loud the game's sounds play, and that start is ignored
 * while a panel is open. The menu layout for one screen size is checked as well.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void TheMenuShowsTheStoredHighscore()
    {
        PlayerPrefs.SetInt("Highscore", 7);
        Load("Start");
        Assert.Equal("Highscore: 7", TextOf("HighscoreText"));
    }

    [Fact]
    public void SettingsAndHowToPlayOpenCloseAndShutEachOther()
    {
        Load("Start");
        Host.Tap("HowToPlayButton");
        Assert.True(Shown("HowToPlayPanel") && Shown("WrongHole") && Shown("HowToPlayText6"));
        Host.Tap("HowToPlayButton");
        // A second tap on the same button closes its panel.
        Assert.False(Shown("HowToPlayPanel") || Shown("HowToPlayText0"));
        Host.Tap("SettingsButton");
        Assert.True(Shown("SettingsPanel") && Shown("UnmuteButton") && Shown("VolumeText"));
        // Opening either panel closes the other.
        Host.Tap("HowToPlayButton");
        Assert.False(Shown("SettingsPanel") || Shown("MuteButton") || Shown("SettingsTitle"));
        Host.Tap("SettingsButton");
        Assert.False(Shown("HowToPlayPanel"));
        Host.Tap("SettingsButton");
        Assert.False(Shown("SettingsPanel"));
    }

    [Fact]
    public void TheSliderStoresTheVolumeThatTheGamesSoundsPlayAt()
    {
        Load("Start");
        Host.Tap("SettingsButton");
        Host.Tap("UnmuteButton");
        Host.Slide(0.5f);
        // After unmute the slider writes its value to the Volume preference, and a point scored in
        // the game then plays at that volume.
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Volume"));
        Host.Tap("SettingsButton");
        Host.Tap("StartButton");
        // Waits for the game's first board check, just as Load does.
        Host.Wait(0.1f);
        Assert.Contains("sound: point (volume 0.5)", Heard(() => Move(true)));
    }

    [Fact]
    public void MuteAndUnmuteSwapTheButtonsLockTheSliderAndSilenceTheGame()
    {
        Load("Start");
        Host.Tap("SettingsButton");
        Assert.Equal("mute on", Host.Find("MuteButton").GetComponent<Image>().sprite.name);
        Host.Slide(0.5f);
        // Before unmute, a slide leaves the stored volume at 0.
        Assert.Equal(0f, PlayerPrefs.GetFloat("Volume"));
        Host.Tap("UnmuteButton");
        // The Mute preference reads 1 after unmute and 0 after mute, and the button sprites switch
        // along with it.
        Assert.Equal(1, PlayerPrefs.GetInt("Mute"));
        Assert.Equal("unmute on", Host.Find("UnmuteButton").GetComponent<Image>().sprite.name);
        Host.Slide(0.5f);
        Host.Tap("MuteButton");
        Assert.Equal(0, PlayerPrefs.GetInt("Mute"));
        Assert.Equal("unmute off", Host.Find("UnmuteButton").GetComponent<Image>().sprite.name);
        Assert.False(Object.FindObjectOfType<Slider>().interactable);
        Host.Tap("SettingsButton");
        Host.Tap("StartButton");
        Host.Wait(0.1f);
        // Muting after a slide to 0.5 still makes the game's sounds play at volume 0.
        Assert.Contains("sound: life (volume 0)", Heard(() => Move(false)));
    }

    [Fact]
    public void StartLoadsTheGameOnlyWhileNoPanelIsOpen()
    {
        Load("Start");
        Host.Tap("HowToPlayButton");
        Host.Tap("StartButton");
        Host.Tap("SettingsButton");
        Host.Tap("StartButton");
        // Taps on start while either panel is open leave the scene unchanged; once settings is
        // closed, start loads Game.
        Assert.Equal("Start", Scene);
        Host.Tap("SettingsButton");
        Host.Tap("StartButton");
        Assert.Equal("Game", Scene);
    }

    [Fact]
    public void TheMenuIsLaidOutFromTheScreenSize()
    {
        Load("Start", 720, 1280);
        RectTransform settings = (RectTransform)Place("SettingsButton");
        Assert.Equal(640, settings.position.x, 2);
        Assert.Equal(80, settings.position.y, 2);
        Assert.Equal(133.33, settings.sizeDelta.x, 2);
        Assert.Equal(1120, ((RectTransform)Place("SettingsPanel")).sizeDelta.y, 2);
        Assert.Equal(720, Place("SettingsPanel").position.y, 2);
        Assert.Equal(333.33, Place("HighscoreText").position.y, 2);
        Assert.Equal(166.67, ((RectTransform)Place("StartButton")).sizeDelta.x, 2);
    }
}
