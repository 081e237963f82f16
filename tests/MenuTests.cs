/*
 * Checks the main menu built by Scenes.MakeMenu: which level buttons the saved PlayerPrefs keys
 * unlock, how each button swaps panels, how levels load behind a loading bar after about five
 * seconds, and how the bonus level is paid for with saved rikas. MenuManager fields and methods
 * are reached by name through reflection, so the Theory data must match public member names
 * exactly. Scene loads are observed through the active scene's build index.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Steps one frame so the menu's startup has run before any assertion.
    /// </summary>
    static MenuManager Menu()
    {
        MenuManager m = Scenes.MakeMenu();
        Host.Step();
        return m;
    }

    /// <summary>
    /// Type.GetField finds only public members; an unknown name returns null and the call fails
    /// with a NullReferenceException rather than a clear assertion.
    /// </summary>
    static T Field<T>(MenuManager m, string name) => (T)typeof(MenuManager).GetField(name).GetValue(m);

    static void Press(MenuManager m, string button) => typeof(MenuManager).GetMethod(button).Invoke(m, null);

    /// <summary>
    /// The load tests expect -1 here until a level scene has been loaded.
    /// </summary>
    static int Scene() => SceneManager.GetActiveScene().buildIndex;

    [Fact]
    public void StartShowsRikasThenMenuAndUnlocksSavedLevels()
    {
        PlayerPrefs.SetInt("RikaSaved", 7);
        PlayerPrefs.SetInt("CametoLvl3", 1);
        PlayerPrefs.SetInt("CametoLvl8", 1);
        MenuManager m = Menu();
        // The saved count is shown with a leading space: 7 becomes " 7".
        Assert.Equal(" 7", m.rikacount.text);
        // The panel stays hidden at 1.25 s and is showing by 1.35 s.
        Host.Run(1.25f);
        Assert.False(m.mm.activeSelf);
        Host.Run(0.1f);
        Assert.True(m.mm.activeSelf);
        // Reaching level 8 also unlocks the bonus button, matching the CametoLvl8 row below.
        Assert.True(m.lvl3B.interactable && m.lvl8B.interactable && m.lvlBonusB.interactable);
        Assert.False(m.lvl2B.interactable || m.lvl4B.interactable || m.lvl9B.interactable);
    }

    [Theory]
    [InlineData("CametoLvl2", "lvl2B")]
    [InlineData("CametoLvl3", "lvl3B")]
    [InlineData("CametoLvl4", "lvl4B")]
    [InlineData("CametoLvl5", "lvl5B")]
    [InlineData("CametoLvl6", "lvl6B")]
    [InlineData("CametoLvl7", "lvl7B")]
    [InlineData("CametoLvlBonus", "lvlBonusB")]
    [InlineData("CametoLvl8", "lvl8B", "lvlBonusB")]
    [InlineData("CametoLvl9", "lvl9B")]
    [InlineData("CametoLvl10", "lvl10B")]
    [InlineData("CametoLvl11", "lvl11B")]
    [InlineData("CametoLvl12", "lvl12B")]
    [InlineData("CametoLvl13", "lvl13B")]
    [InlineData("CametoLvl14", "lvl14B")]
    public void EachKeyUnlocksOnlyItsButtons(string key, params string[] unlocked)
    {
        PlayerPrefs.SetInt(key, 1);
        MenuManager m = Menu();
        // Every public Button field is checked: it must be interactable exactly when its name is
        // listed, so CametoLvl8 expects lvl8B and lvlBonusB on and all others off.
        foreach (var f in typeof(MenuManager).GetFields())
            if (f.FieldType == typeof(Button))
                Assert.Equal(Array.IndexOf(unlocked, f.Name) >= 0, ((Button)f.GetValue(m)).interactable);
    }

    [Fact]
    public void LevelUnlockSavesItsKeySoMenuUnlocksButton()
    {
        Scenes.Register();
        Host.Spawn<levelUnlock>("unlock", u => u.LvlUnlckdname = "CametoLvl5");
        Host.Step();
        SceneManager.LoadScene(Scenes.Menu);
        Host.Step();
        // The neighbouring button stays locked, so only the saved key had an effect.
        Assert.True(MenuManager.instance.lvl5B.interactable);
        Assert.False(MenuManager.instance.lvl6B.interactable);
    }

    [Fact]
    public void PlayRefreshesChestsAndDailyRewardHidesTheirCollect()
    {
        MenuManager m = Menu();
        m.Play();
        Assert.True(m.levels.activeSelf && m.lvls.enabled && m.anim.GetBool("Islvl"));
        // Play turns on the three chests' Collect objects; opening the daily reward panel turns
        // them off again.
        Assert.True(m.gf1.Collect.activeSelf && m.Gf2.Collect.activeSelf && m.Gf3.Collect.activeSelf);
        m.CloseLvl();
        m.ShowDRewardPanel();
        Assert.True(m.showDailyRikasReward.activeSelf);
        Assert.False(m.gf1.Collect.activeSelf || m.Gf2.Collect.activeSelf || m.Gf3.Collect.activeSelf);
    }

    [Fact]
    public void ExitPopupConfirmAsksToQuit()
    {
        MenuManager m = Menu();
        m.ExitPopup();
        Assert.True(m.exitpopup.activeSelf);
        Assert.False(Application.quitRequested);
        m.ConfirmExit();
        Assert.True(Application.quitRequested);
    }

    // The button's own panel is showing; the button shows one panel and hides another.
    [Theory]
    [InlineData("Play", "levels", "mm")]
    [InlineData("CloseLvl", "mm", "levels")]
    [InlineData("showLevelpanel2", "levelP2", "levels")]
    [InlineData("showLevelPanel1", "levels", "levelP2")]
    [InlineData("CloseLvl2", "mm", "levelP2")]
    [InlineData("Settings", "settings", "mm")]
    [InlineData("CloseSettings", "mm", "settings")]
    [InlineData("Credits", "credits", "mm")]
    [InlineData("EXITCredits", "mm", "credits")]
    [InlineData("OpenHelp", "h1", "mm")]
    [InlineData("helpNext", "h2", "h1")]
    [InlineData("helpprevious", "h1", "h2")]
    [InlineData("Closehelp1", "mm", "h2")]
    [InlineData("Shopmenu", "shopMenu", "mm")]
    [InlineData("BombShop", "shop", "shopMenu")]
    [InlineData("RikasShop", "rikasMenu", "shopMenu")]
    [InlineData("RikasandBombShopExit", "mm", "rikasMenu")]
    [InlineData("Next", "shopN", "shop")]
    [InlineData("Previous", "shop", "shopN")]
    [InlineData("NextL", "shopL", "shopN")]
    [InlineData("PreviousLb", "shopN", "shopL")]
    [InlineData("CloseShp", "mm", "shop")]
    [InlineData("CloseShp2", "mm", "shopN")]
    [InlineData("CloseShp3", "mm", "shopL")]
    [InlineData("Premium", "premium", "mm")]
    [InlineData("ClosePremium", "mm", "premium")]
    [InlineData("ExitPopup", "exitpopup", "mm")]
    [InlineData("CancelExit", "mm", "exitpopup")]
    [InlineData("ShowDRewardPanel", "showDailyRikasReward", "mm")]
    [InlineData("CloseShowDRewardPanel", "mm", "showDailyRikasReward")]
    [InlineData("Closerikas_12", "mm", "rikas_12_PSuccess")]
    [InlineData("Closerikas_20", "mm", "rikas_20_PSuccess")]
    [InlineData("Closerikas_35", "mm", "rikas_35_PSuccess")]
    [InlineData("Closerikas_52", "mm", "rikas_52_PSuccess")]
    [InlineData("CloseBonusPopup", null, "bonusPop")]
    public void ButtonSwitchesPanels(string button, string shown, string hidden)
    {
        MenuManager m = Menu();
        // The hidden panel is switched on first, so the assertion proves the button turned it off;
        // a null shown, as for CloseBonusPopup, checks only the hiding.
        Field<GameObject>(m, hidden).SetActive(true);
        Press(m, button);
        Assert.True(shown == null || Field<GameObject>(m, shown).activeSelf);
        Assert.False(Field<GameObject>(m, hidden).activeSelf);
    }

    [Fact]
    public void LevelLoadsBehindBarAfterFiveSecondsSliderFollowing()
    {
        MenuManager m = Menu();
        m.lvl1();
        Assert.True(m.loadingBar.activeSelf);
        Host.Run(4.95f);
        // At 4.95 s no level has loaded yet.
        Assert.Equal(-1, Scene());
        float last = -1;
        // Frame by frame the slider must never go back, and it must read 1 to three decimal places
        // when scene 3 becomes active.
        while (Scene() != 3)
        {
            Assert.True(m.slider.value >= last);
            last = m.slider.value;
            Host.Step();
        }
        Assert.Equal(1f, last, 3);
    }

    /// <summary>
    /// The build index is the level number plus 2, so lvl9a loads 11; index 10 is the bonus scene,
    /// which lvl8 reaches through its popup in the tests below.
    /// </summary>
    [Theory]
    [InlineData("lvl1", 3)]
    [InlineData("lvl2", 4)]
    [InlineData("lvl3", 5)]
    [InlineData("lvl4", 6)]
    [InlineData("lvl5", 7)]
    [InlineData("lvl6", 8)]
    [InlineData("lvl7", 9)]
    [InlineData("lvl9a", 11)]
    [InlineData("lvl10", 12)]
    [InlineData("lvl11", 13)]
    [InlineData("lvl12", 14)]
    [InlineData("lvl13", 15)]
    [InlineData("lvl14", 16)]
    [InlineData("lvl15", 17)]
    public void LevelButtonLoadsItsScene(string button, int scene)
    {
        Press(Menu(), button);
        // 5.1 s passes the five-second delay of the loading bar.
        Host.Run(5.1f);
        Assert.Equal(scene, Scene());
    }

    [Fact]
    public void BonusPopupThenPayingTwoRikasLoadsBonus()
    {
        PlayerPrefs.SetInt("RikaSaved", 3);
        // Scene 10 is registered as a plain level so the paid bonus has a scene to load.
        Host.RegisterScene(10, () => Scenes.MakeLevel1());
        MenuManager m = Menu();
        m.BonusPopUp();
        Assert.True(m.bonusPop.activeSelf);
        m.lvl8();
        Assert.False(m.bonusPop.activeSelf);
        // Paying 2 of 3 rikas leaves " 1" and saves paidforBonus as 1.
        Assert.Equal(" 1", m.rikacount.text);
        Assert.Equal(1, PlayerPrefs.GetInt("paidforBonus"));
        Host.Run(5.1f);
        Assert.Equal(10, Scene());
        // The bonus scene reads RikaSaved back at its Start.
        Assert.Equal(1, rotateCollectible.rikasCollected);
    }

    [Fact]
    public void BonusWithOneRikaShowsFailedAndStays()
    {
        PlayerPrefs.SetInt("RikaSaved", 1);
        MenuManager m = Menu();
        m.BonusPopUp();
        m.lvl8();
        Assert.True(m.bonusfailed.activeSelf);
        Assert.False(m.bonusPop.activeSelf);
        // With one rika nothing is taken, no payment is saved and no scene loads.
        Assert.Equal(1, rotateCollectible.rikasCollected);
        Assert.Equal(0, PlayerPrefs.GetInt("paidforBonus"));
        Host.Run(5.1f);
        Assert.Equal(-1, Scene());
    }

    [Fact]
    public void PaidBonusSkipsPopup()
    {
        // A saved payment sends BonusPopUp straight to the loading bar.
        PlayerPrefs.SetInt("paidforBonus", 1);
        MenuManager m = Menu();
        m.BonusPopUp();
        Assert.False(m.bonusPop.activeSelf);
        Assert.True(m.loadingBar.activeSelf);
        Host.Run(5.1f);
        Assert.Equal(10, Scene());
    }

    [Fact]
    public void MuteAndUnmuteMusic()
    {
        MenuManager m = Menu();
        m.Mutemusic();
        Assert.False(m.music.isPlaying);
        Assert.True(m.musicImage.activeSelf);
        m.unMutemusic();
        Assert.True(m.music.isPlaying);
        Assert.False(m.musicImage.activeSelf);
    }

    [Fact]
    public void MoreGamesOpensStorePage()
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        // OpenURL output is captured from the console; finally restores the real writer even when
        // the call throws, so later tests still print normally.
        Console.SetOut(output);
        try { Menu().moregames(); }
        finally { Console.SetOut(console); }
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", output.ToString());
    }
}
