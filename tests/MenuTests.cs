/*
 * Walks the menu scenes Start, NewGame, Shop and Loading through their button commands, checking
 * scene changes, panel visibility, texts and saved PlayerPrefs. Each test starts from an empty
 * prefs file through GameTest. It opens panels with Open, which sends "SetActive 1", presses
 * "Class.Method" commands and advances simulated time with Wait before asserting. Reward video
 * outcomes come from Advertisement.result, which GameTest sets to Finished and one theory
 * overrides per case.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void BootShowsLoadingThenNewGame()
    {
        Load("Start");
        Assert.True(Named("Loadingscreen").activeSelf);
        // Start shows its loading screen first and must reach NewGame, with MainMenu active,
        // within 1.5 seconds.
        Wait(1.5f);
        Assert.Equal("NewGame", Host.activeScene);
        Assert.True(Named("MainMenu").activeInHierarchy);
    }

    [Fact]
    public void ChoiceIsSavedAndShownNextTime()
    {
        Load("NewGame");
        Open("NewGameMenu");
        Press("NewGame.GirlSelect");
        Press("NewGame.BossMode");
        Assert.Equal(1, Pref("SelectedPlayer"));
        Assert.Equal(1, Pref("ModeSelected"));

        Restart();
        // Two seconds of Start are enough to arrive at NewGame, where the menu is reopened.
        Load("Start", 2);
        Open("NewGameMenu");
        NewGame menu = One<NewGame>();
        // These sprite pairs are what SelectedPlayer 1 and ModeSelected 1, saved before the
        // restart, must produce.
        Assert.Same(menu.girl[0], menu.girlBtn.sprite);
        Assert.Same(menu.boy[1], menu.boyBtn.sprite);
        Assert.Same(menu.boss[0], menu.bossBtn.sprite);
        Assert.Same(menu.bg[1], menu.BackGround.sprite);
    }

    [Fact]
    public void NewGamePlayGoesToShopAndBackReturns()
    {
        Load("NewGame", 2);
        // On a fresh prefs file, NewGame shows ContinueButton and hides NewGameButton.
        Assert.False(Named("NewGameButton").activeSelf);
        Assert.True(Named("ContinueButton").activeSelf);
        Open("NewGameMenu");
        Press("NewGame.Back");
        Assert.True(Named("MainMenu").activeSelf);
        Assert.False(Named("NewGameMenu").activeSelf);
        Open("NewGameMenu");
        Press("NewGame.Play");
        Assert.Equal("Shop", Host.activeScene);
        // NewGame.Play leaves enterexit at 0, and the Loading scene uses that value to pick where
        // to go.
        Assert.Equal(0, Pref("enterexit"));
    }

    [Fact]
    public void ShopShowsCoinsAndPlayStartsGamePlay()
    {
        PlayerPrefs.SetInt("coinAchived", 7);
        Load("Shop");
        Assert.Equal("7", TextOf("ShopCoin"));
        Press("ShopManager.Play");
        // Shop's Play first opens Loading, which reaches GamePlay within a second.
        Assert.Equal("Loading", Host.activeScene);
        Wait(1);
        Assert.Equal("GamePlay", Host.activeScene);

        Load("Shop");
        Open("MoreCoinPanel");
        Press("MoreCoin.Play");
        Wait(1);
        Assert.Equal("GamePlay", Host.activeScene);

        Load("NewGame");
        // showqc is set before PlayFromMenu so the test can check that starting from the menu
        // clears it to 0.
        PlayerPrefs.SetInt("showqc", 1);
        Open("ShopCanvas");
        Open("MoreCoinPanel");
        Press("MoreCoin.PlayFromMenu");
        Wait(1);
        Assert.Equal("GamePlay", Host.activeScene);
        Assert.Equal(0, Pref("showqc"));
    }

    [Fact]
    public void KillsTradeForCoins()
    {
        PlayerPrefs.SetInt("totalKill", 120);
        PlayerPrefs.SetInt("coinAchived", 5);
        Load("Shop");
        Open("MoreCoinPanel");
        // Buy1 trades 50 kills for 100 coins: kills go from 120 to 70 and coins from 5 to 105, and
        // the popup shows the 100 added.
        Press("MoreCoin.Buy1");
        Assert.Equal(70, Pref("totalKill"));
        Assert.Equal(105, Pref("coinAchived"));
        Assert.Equal("100", TextOf("PopUpAdded"));
        Assert.Equal("70", TextOf("MoreCoinKills"));
        Press("PopUp.Ok");
        // The popup panel and its text are checked only after half a second, once they have had
        // time to close.
        Wait(0.5f);
        Assert.False(Named("PopUpPanel").activeSelf);
        Assert.False(Named("PopUpAdded").activeSelf);

        // Buy3 needs 200 kills; with 70 the popup shows have 70 and need 200, and neither pref
        // changes.
        Press("MoreCoin.Buy3");
        Assert.Equal("70", TextOf("PopUpHave"));
        Assert.Equal("200", TextOf("PopUpNeed"));
        Assert.Equal(70, Pref("totalKill"));
        Assert.Equal(105, Pref("coinAchived"));
        Press("PopUp.Exit");
        Assert.False(Named("PopUpPanel").activeSelf);

        Press("MoreCoin.FreeGoldGP");
        Assert.True(Named("FreeGoldPanel").activeSelf);
        Press("MoreCoin.BackGP");
        Assert.False(Named("FreeGoldPanel").activeSelf);
    }

    [Fact]
    public void MoreCoinBackReturnsToTheMenuShopOrTheGameShop()
    {
        Load("NewGame");
        Open("MoreCoinPanel");
        Press("MoreCoin.Back");
        Assert.False(Named("MoreCoinPanel").activeSelf);
        Assert.True(Named("ShopCanvas").activeSelf);

        Load("GamePlay");
        Open("MoreCoinPanel");
        Press("MoreCoin.BackInGP");
        Assert.False(Named("MoreCoinPanel").activeSelf);
        Assert.True(Game.ShopCanvas.activeSelf);
    }

    [Fact]
    public void FinishedRewardVideoAddsCoins()
    {
        Load("Shop");
        Open("MoreCoinPanel");
        Open("PopUpPanel");
        Press("PopUp.FreeGoldBtn");
        // A Finished video adds 100 coins to the empty balance and closes the popup.
        Assert.Equal(100, Pref("coinAchived"));
        Assert.Equal("100", TextOf("ShopCoin"));
        Assert.False(Named("PopUpPanel").activeSelf);
    }

    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void UnfinishedRewardVideoAddsNothing(ShowResult result)
    {
        Advertisement.result = result;
        Load("Shop");
        // Six tries with a skipped or failed video must leave both the coin pref and the shop text
        // at 0.
        for (int i = 0; i < 6; i++) AdsControl.Instance.ShowRewardVideo();
        Assert.Equal(0, Pref("coinAchived"));
        Assert.Equal("0", TextOf("ShopCoin"));
    }

    [Fact]
    public void LoadingSceneFollowsEnterExit()
    {
        PlayerPrefs.SetInt("enterexit", 1);
        Load("NewGame");
        Open("NewGameMenu");
        // NewGame.Play resets enterexit to 0, so Loading then continues to GamePlay despite the 1
        // set above.
        Press("NewGame.Play");
        Press("ShopManager.Play");
        Assert.Equal("Loading", Host.activeScene);
        Wait(0.6f);
        Assert.Equal("GamePlay", Host.activeScene);

        // The pref is set again because the run above reset it; loaded directly with enterexit 1,
        // Loading returns to NewGame.
        PlayerPrefs.SetInt("enterexit", 1);
        Load("Loading");
        Wait(0.6f);
        Assert.Equal("NewGame", Host.activeScene);
    }

    [Fact]
    public void PersistentObjectsStayOneAcrossScenes()
    {
        Load("Start", 2);
        // Start runs through to NewGame before Shop loads, so any copies that the scene changes
        // might create would show up in these counts.
        Load("Shop");
        Assert.Single(Object.FindObjectsOfType(typeof(AdsControl)));
        Assert.Single(Object.FindObjectsOfType(typeof(AdsManager)));
        Assert.Single(Object.FindObjectsOfType(typeof(AudioEff)));
        AudioManager music = (AudioManager)Assert.Single(Object.FindObjectsOfType(typeof(AudioManager)));
        // The music manager plays one of its bgAudio clips after moving between scenes.
        Assert.Contains(music.audioMan.clip, music.bgAudio);
        Assert.True(music.audioMan.isPlaying);
    }
}
