/*
 * Drives the GamePlay scene through GameManager's pause-menu and ad commands, then checks the
 * scene, objects, texts and PlayerPrefs that result. Each test loads a scene through GameTest,
 * presses commands named as "Class.Method", lets simulated seconds pass with Wait and then
 * asserts. Restart quits and starts the game again on the same prefs file, so whatever survives it
 * was saved. Printed captures console output so that ad and link messages written through
 * Debug.Log can be matched.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameMenuTests : GameTest
{
    [Fact]
    public void PauseFreezesTheRunAndResumeGoesOn()
    {
        Load("GamePlay", 1);
        Game.life = 99;
        Press("GameManager.Pause");
        // Distance text and player x are taken right after Pause, so that equality after the wait
        // shows nothing advanced while paused.
        string distance = TextOf("Distance");
        float x = Player.transform.position.x;
        Assert.True(Game.pausePanel.activeSelf);
        Assert.False(AudioManager.audioManager.audioMan.isPlaying);
        // A full second of frames passes while paused; neither value may change.
        Wait(1);
        Assert.Equal(distance, TextOf("Distance"));
        Assert.Equal(x, Player.transform.position.x);
        Press("GameManager.Resume");
        // Half a second after Resume, both the Distance text and the player's x must have moved
        // on.
        Wait(0.5f);
        Assert.False(Game.pausePanel.activeSelf);
        Assert.True(AudioManager.audioManager.audioMan.isPlaying);
        Assert.NotEqual(distance, TextOf("Distance"));
        Assert.True(Player.transform.position.x > x);
    }

    [Fact]
    public void RetryReloadsWithTheEquippedGun()
    {
        PlayerPrefs.SetInt("GunIndex", 2);
        Load("GamePlay", 1);
        Game.life = 99;
        // The question block is touched so that the run has changed before Retry; the reloaded
        // scene must still equip gun 2 from the GunIndex pref and put timeScale back to 1.
        Touch(ItemGenerate.item.GenQuestionBlock());
        GameManager before = Game;
        Press("GameManager.Retry");
        Wait(0.1f);
        Assert.Equal("GamePlay", Host.activeScene);
        // NotSame shows that Retry built a fresh GameManager rather than reusing the old one.
        Assert.NotSame(before, Game);
        Assert.Equal(2, Pref("GunIndex"));
        Assert.True(Game.gunObj[2].activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void MenuGoesBackToTheStartAndResetsTheHints()
    {
        Load("GamePlay", 1);
        // Jump and StartShoot are pressed first so the hint prefs can change; Menu must bring both
        // jumpTut and fireTut back to 0.
        Press("GameManager.Jump 10");
        Press("GameManager.StartShoot");
        Press("GameManager.Menu");
        Assert.True(Game.Loadingscreen.activeSelf);
        Assert.Equal(0, Pref("jumpTut"));
        Assert.Equal(0, Pref("fireTut"));
        // The loading screen moves to Start within 0.7 seconds, and one more second reaches
        // NewGame, as a plain boot of Start does.
        Wait(0.7f);
        Assert.Equal("Start", Host.activeScene);
        Wait(1);
        Assert.Equal("NewGame", Host.activeScene);

        Load("GamePlay");
        Press("LoadMenu.Selectlevel");
        Wait(0.7f);
        Assert.Equal("Start", Host.activeScene);
    }

    [Fact]
    public void SoundAndMusicSettingsAreSavedAndAppliedAtStart()
    {
        Load("GamePlay", 1);
        Game.pausePanel.SetActive(true);
        Press("GameManager.TurnSoundOff");
        Press("GameManager.TurnMusicOff");
        Assert.Equal(0f, AudioEff.audioEff.audioEffSource.volume);
        Assert.Equal(0f, AudioManager.audioManager.audioMan.volume);
        // The prefs saved before Restart decide what the new run shows: 1 for off, so Sound is 1
        // after TurnSoundOff and Music is 0 after TurnMusicOn.
        Restart();
        Load("GamePlay", 1);
        Assert.Equal(1, Pref("Sound"));
        Assert.Equal(0f, AudioEff.audioEff.audioEffSource.volume);
        Assert.Equal(0f, AudioManager.audioManager.audioMan.volume);
        // When a sound is off, its Off toggle is the one shown and its On toggle is hidden.
        Assert.True(Game.turnSoundOff.activeSelf && !Game.turnSoundOn.activeSelf);
        Assert.True(Game.turnMusicOff.activeSelf && !Game.turnMusicOn.activeSelf);
        Game.pausePanel.SetActive(true);
        Press("GameManager.TurnSoundOn");
        Press("GameManager.TurnMusicOn");
        Assert.Equal(1f, AudioEff.audioEff.audioEffSource.volume);
        Assert.Equal(1f, AudioManager.audioManager.audioMan.volume);
        Assert.Equal(0, Pref("Music"));
    }

    [Fact]
    public void ShopFromTheGameShowsTheShopWithPlayOff()
    {
        Load("GamePlay", 1);
        Press("GameManager.Pause");
        Press("GameManager.Shop");
        Assert.True(Game.ShopCanvas.activeSelf);
        // A shop opened from a run disables both play buttons, shows no weather and leaves
        // timeScale at 1 even though the game was paused first.
        Assert.False(Game.playAtShop.interactable);
        Assert.False(Game.playAtMoreCoin.interactable);
        Assert.False(Demo.mapDemo.rain.activeSelf || Demo.mapDemo.snow.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>
    /// Output is redirected and Debug logging switched on only for the action; the finally block
    /// restores the console and quiet mode even if the action throws.
    /// </summary>
    static string Printed(Action action)
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        Debug.quiet = false;
        try { action(); }
        finally { Console.SetOut(console); Debug.quiet = true; }
        return output.ToString();
    }

    /// <summary>
    /// dietime counts deaths in a cycle. For example 0 shows a Unity Ads interstitial and becomes
    /// 1, 2 shows StartApp and becomes 3, 3 shows Unity Ads and wraps to 0, and 4 shows nothing and
    /// becomes 5.
    /// </summary>
    [Theory]
    [InlineData(0, "Unity Ads: interstitial shown", 1)]
    [InlineData(2, "StartApp: ad shown", 3)]
    [InlineData(3, "Unity Ads: interstitial shown", 0)]
    [InlineData(4, "", 5)]
    public void DeathShowsAnAdByDieTime(int dietimeBefore, string ad, int dietimeAfter)
    {
        PlayerPrefs.SetInt("dietime", dietimeBefore);
        Load("GamePlay", 1);
        // Dropping the player 20 units lets the second of frames that follows end the run by a
        // fall.
        Player.transform.position += new Vector3(0, -20, 0);
        string printed = Printed(() => Wait(1));
        Assert.Contains(ad, printed);
        // Contains with an empty string always passes, so the no-ad case also checks that no
        // "shown" line was printed.
        if (ad == "") Assert.DoesNotContain("shown", printed);
        Assert.Equal(dietimeAfter, Pref("dietime"));
    }

    [Fact]
    public void BannersRateAndMoreGameOpenTheirLinks()
    {
        Load("Shop");
        string printed = Printed(() =>
        {
            Press("AdsControl.ShowBannerAds");
            Press("AdsControl.HideBannerAds");
            Press("AdsControl.Rate");
            Press("AdsControl.MoreGame");
        });
        Assert.Contains("banner at Bottom", printed);
        Assert.Contains("banner hidden", printed);
        // The links are read from AdsControl's own fields, so the test follows whatever addresses
        // the scene sets.
        Assert.Contains("OpenURL " + AdsControl.Instance.rateLink, printed);
        Assert.Contains("OpenURL " + AdsControl.Instance.moreApps, printed);
    }

    [Fact]
    public void QuitSavesTheEquippedGunAndPlayerAndResetsHints()
    {
        PlayerPrefs.SetInt("GunIndex", 3);
        PlayerPrefs.SetInt("SelectedPlayer", 1);
        Load("GamePlay", 1);
        Game.life = 99;
        Touch(ItemGenerate.item.GenQuestionBlock());
        Press("GameManager.Jump 10");
        // The pref is overwritten after the scene loaded, so finding 1 after Restart shows that
        // quitting writes back the game's own selected player.
        PlayerPrefs.SetInt("SelectedPlayer", 0);
        Restart();
        Assert.Equal(3, Pref("GunIndex"));
        Assert.Equal(1, Pref("SelectedPlayer"));
        Assert.Equal(0, Pref("jumpTut"));
    }
}
