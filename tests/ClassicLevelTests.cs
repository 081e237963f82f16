/*
 * Drives level2 through the scene from Scenes.MakeLevel1 and the Host clock. It covers the bomb
 * drop, winning, the blast and game over, the countdown, timer and hints for each selected bomb,
 * and the restart variants with what each one resets. It also covers retry counting toward the ad
 * warning, the pause, mute and hint menus, the blueprint and extra-time rewards through the
 * rewarded ad, and leaving through the loading bar. Each moment is checked by running just short
 * of it and then just past it. Static fields such as level2.countdown and Ads_Punish.blastedTimes
 * are read directly, since GameTest restores them before each test.
 */
using UnityEngine;
using Xunit;

public class ClassicLevelTests : GameTest
{
    [Fact]
    public void BombDropsReachesSafeSpotThenExplodesAfterWinRetry()
    {
        level2 level = Scenes.MakeLevel1();
        // The bomb is absent at 1.4 s and present at 1.6 s, so the drop falls inside that window.
        Host.Run(1.4f);
        Assert.Empty(Bombs());
        Host.Run(0.2f);
        GameObject bomb = Assert.Single(Bombs());
        // One frame after the drop, the countdown reads between 19.9 and 20, so the 20 s countdown
        // has just begun.
        Host.Step();
        Assert.InRange(level2.countdown, 19.9f, 20f);

        // Touching the success indicator with the bomb's collider shows the win panel within one
        // 0.02 s physics step.
        Touch(sucessIndicator.instance, bomb);
        Host.Step(0.02f);
        Assert.True(level.won.activeSelf);

        // WINRetry hides the win panel at once. The bomb still blasts between 19.5 and 20.1 s
        // later, and Gover appears about one second after the blast, not together with it.
        level.WINRetry();
        Assert.False(level.won.activeSelf);
        Host.Run(19.5f);
        Assert.False(blast.hasExploded);
        Host.Run(0.6f);
        Assert.True(blast.hasExploded);
        Assert.Empty(Bombs());
        Assert.False(level.Gover.activeSelf);
        Host.Run(1.05f);
        Assert.True(level.Gover.activeSelf);
    }

    [Theory]
    [InlineData("", 20, "freeBomb(Clone)")]
    [InlineData("blueBombselected", 25, "blueBomb(Clone)")]
    [InlineData("WatermelonBombselected", 5000, "watermelonBomb(Clone)")]
    [InlineData("singleTNTBombselected", 20, "singleTNTbomb(Clone)")]
    [InlineData("doubleTNTBombselected", 20, "doubleTNTbomb(Clone)")]
    [InlineData("redBombselected", 20, "redBomb(Clone)")]
    public void SelectedBombGetsItsHintsDelayAndTimer(string key, int countdown, string bomb)
    {
        // "RikaSaved" 7 appears in rikaC as " 7", with a leading space.
        PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.SetInt("RikaSaved", 7);
        level2 level = Scenes.MakeLevel1();
        Host.Run(1.6f);
        Assert.Equal(bomb, Assert.Single(Bombs()).name);
        Host.Step();
        Assert.InRange(level2.countdown, countdown - 0.1f, countdown);
        // A countdown of 5000 marks the watermelon bomb: its timer text stays empty and the timer
        // object is hidden.
        Assert.Equal(countdown == 5000 ? "" : "" + countdown, level.timert.GetComponent<timer>().timerText.text);
        Assert.Equal(countdown != 5000, level.timert.activeSelf);
        // Each hint is shown only for its own bomb: single way for single TNT, double way for
        // double TNT, and both exit hints for the red bomb.
        Assert.Equal(key == "singleTNTBombselected", level.singlewayHINT.activeSelf);
        Assert.Equal(key == "doubleTNTBombselected", level.doublewayHINT.activeSelf);
        Assert.Equal(key == "redBombselected", level.exitHINT1.activeSelf && level.exitHINT2.activeSelf);
        Assert.Equal(" 7", level.rikaC.text);
    }

    [Fact]
    public void CountdownEndExplodesFreezesPropsThenGameOverRestartDropsAgain()
    {
        // The prop is spawned before the level so that its animator can be seen stopping at the
        // blast and restarting after startAfterGOver.
        propTouchAnim prop = Host.Spawn<propTouchAnim>("chair", p => p.propName = "chair");
        level2 level = Scenes.MakeLevel1();
        // At 16.5 s in total the red alert is still off, and by 16.7 s it is on. That is roughly
        // five seconds before the 20 s countdown that began near 1.5 s runs out.
        Host.Run(1.6f + 14.9f);
        Assert.False(level.imgRed.enabled);
        Host.Run(0.2f);
        Assert.True(level.imgRed.enabled && level.anim.GetBool("alert"));
        Host.Run(5f);
        Assert.True(blast.hasExploded);
        Assert.False(prop.anim.enabled);
        Host.Run(1.05f);
        Assert.True(level.Gover.activeSelf);

        level.startAfterGOver();
        Host.Run(0.1f);
        Assert.False(level.Gover.activeSelf);
        Assert.Single(Bombs());
        Assert.True(prop.anim.enabled);
        Assert.False(level.imgRed.enabled);
        // Five more seconds bring no game over, so the restart began a fresh countdown rather than
        // continuing the old one.
        Host.Run(5f);
        Assert.False(level.Gover.activeSelf);
    }

    [Fact]
    public void RetriesAreCountedAndTheFourthShowsTheAdWarning()
    {
        level2 level = Scenes.MakeLevel1();
        Host.Run(1.6f);
        // Every Retry is counted and drops a single new bomb. After four retries blastedTimes is 4
        // and the warning is shown.
        for (int i = 0; i < 4; i++) { level.Retry(); Host.Run(0.1f); Assert.Single(Bombs()); }
        Assert.Equal(4, Ads_Punish.blastedTimes);
        Assert.True(level.adWarning.activeSelf);
        // Slow frames, then fast ones: once hidden after 5 s, no physics step shows it again.
        Host.Run(5.2f, 0.1f);
        for (int i = 0; i < 5; i++) { Host.Step(0.02f); Assert.False(level.adWarning.activeSelf); }
    }

    [Theory]
    [InlineData("Retry", 1, "")]
    [InlineData("WINRetry", 0, "")]
    [InlineData("startAfterGOver", 0, "")]
    [InlineData("RetryCase", 1, "case")]
    [InlineData("WINRetryCase", 0, "case")]
    [InlineData("startAfterGOverCase", 0, "case")]
    [InlineData("RetryDoubleHouse", 1, "case house")]
    [InlineData("WINRetryDoubleHouse", 0, "case house")]
    [InlineData("startAfterGOverDoubleGarage", 0, "case house")]
    [InlineData("RetryLvlLast", 1, "last")]
    [InlineData("WINRetryLvlLast", 0, "last")]
    [InlineData("startAfterGOverLvlLast", 0, "last")]
    [InlineData("startAfterGOverICEBOMB", 0, "ice")]
    public void RestartVariantsResetWhatTheyNameAndDropAgain(string restart, int counted, string resets)
    {
        // The props for every variant are spawned, then put out of their reset state. The resets
        // string names which groups the variant must put back: the case touch, the top house and
        // mesh, the last-level state, and the ice chimney.
        case_touch touch = Host.Spawn<case_touch>("case");
        fireChimney chimney = Host.Spawn<fireChimney>("chimney");
        bomb1Ice ice = Host.Spawn<bomb1Ice>("ice bomb");
        level2 level = Scenes.MakeLevel1();
        Host.Run(1.6f);
        touch.enabled = false;
        level.tophouse.topHouse.SetActive(false); level.mesh.enabled = false;
        lvl14BCount.bCount = 2; level.lt.topHouse.SetActive(false); level.lt.anim.SetBool("cam", true); level.chan.SetActive(false);
        chimney.chimneyON = ice.isMoving = true; chimney.fire.SetActive(true);
        // 22.7 s in total lets the 20 s countdown end and Gover appear, so every variant restarts
        // from game over.
        Host.Run(21.1f);
        Assert.True(level.Gover.activeSelf);

        // The restart is called by name through reflection, so one theory covers all thirteen
        // methods.
        typeof(level2).GetMethod(restart).Invoke(level, null);
        Host.Run(0.1f);
        Assert.Single(Bombs());
        Assert.InRange(level2.countdown, 19.8f, 20f);
        Assert.True(level.pauseMenu.activeSelf && !level.pauseMenuB.activeSelf);
        // Only the four plain Retry variants add to blastedTimes. The WINRetry and startAfterGOver
        // variants leave it at 0.
        Assert.Equal(counted, Ads_Punish.blastedTimes);
        Assert.Equal(resets.Contains("case"), touch.enabled);
        Assert.Equal(resets.Contains("house"), level.tophouse.topHouse.activeSelf && level.mesh.enabled);
        Assert.Equal(resets.Contains("last"), lvl14BCount.bCount == 0 && level.lt.topHouse.activeSelf && !level.lt.anim.GetBool("cam") && level.chan.activeSelf);
        Assert.Equal(resets.Contains("ice"), !chimney.chimneyON && !ice.isMoving && !chimney.fire.activeSelf && chimney.fLight.activeSelf);
    }

    [Fact]
    public void PauseUnpauseMuteAndHintMenu()
    {
        level2 level = Scenes.MakeLevel1();
        Host.Run(1.6f);
        // Pause sets timeScale to exactly 0. After Unpause, the Ready panel holds time below 0.001
        // until somewhere between 2.9 and 3.1 s, and then timeScale returns to 1.
        level.Pause();
        Assert.Equal(0, Time.timeScale);
        Assert.True(level.pauseMenuB.activeSelf && !level.pauseMenu.activeSelf);
        level.Unpause();
        Assert.True(level.Ready.activeSelf && !level.pauseMenuB.activeSelf);
        Host.Run(2.9f);
        Assert.True(Time.timeScale < 0.001f);
        Host.Run(0.2f);
        Assert.Equal(1, Time.timeScale);
        Assert.True(!level.Ready.activeSelf && level.pauseMenu.activeSelf);

        level.Mute();
        Assert.True(AudioListener.volume == 0 && level.unmute.activeSelf);
        level.unMute();
        Assert.True(AudioListener.volume == 1 && !level.unmute.activeSelf);

        // The hint menu stops time at exactly 0, and closing it sets 1 again without a Ready wait.
        level.showHINTMenu();
        Assert.True(Time.timeScale == 0 && level.hintMenu.activeSelf);
        level.CloseHintMenu();
        Assert.True(Time.timeScale == 1 && !level.hintMenu.activeSelf);
    }

    [Fact]
    public void BlueprintThroughTheRewardedAd()
    {
        Host.Spawn<ShopManager>("shop");
        level2 level = Scenes.MakeLevel1();
        Host.Run(1.6f);
        level.showHINTMenu();
        level.showBluePrint();
        // The ad counts as watched between 0.9 and 1.1 s. After another 1.1 s the blueprint image
        // is up, the hint menu is closed and RAdWatched is cleared. After a further 1.1 s time is
        // stopped.
        Host.Run(0.9f);
        Assert.False(ads.instance.RAdWatched);
        Host.Run(0.2f);
        Assert.True(ads.instance.RAdWatched);
        Host.Run(1.1f);
        Assert.True(level.showBluePrintIMG.activeSelf && !level.hintMenu.activeSelf);
        Assert.False(ads.instance.RAdWatched);
        Host.Run(1.1f);
        Assert.Equal(0, Time.timeScale);
        // No rikas are added, because the blueprint flag blocks the 2-rika reward, as AdsTests
        // checks.
        Assert.Equal(0, rotateCollectible.rikasCollected);

        // Closing the blueprint runs the 3 s Ready wait, then clears bPrintClicked and the touch
        // blocker.
        level.CloseBP();
        Host.Run(3.1f);
        Assert.Equal(1, Time.timeScale);
        Assert.True(!level.Ready.activeSelf && !level2.bPrintClicked && !level.touchDisabler.activeSelf);
    }

    [Theory]
    [InlineData("", 20)]
    [InlineData("blueBombselected", 25)]
    public void ExtraTimeThroughTheRewardedAdAppliesOnceOnTheNextDrop(string key, int delay)
    {
        PlayerPrefs.SetInt(key, 1);
        Host.Spawn<ShopManager>("shop");
        level2 level = Scenes.MakeLevel1();
        Host.Run(1.6f);
        // The countdown of the current drop is recorded before the reward, so the later check can
        // show that 3 s were added to it.
        float running = level2.countdown;
        level.showHINTMenu();
        level.IncreaseTime();
        // Frames of 0.05 s: two or three fixed steps each.
        Host.Run(3.5f, 0.05f);
        Assert.True(level.timerIncreasedPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // The reward reaches the running countdown too.
        Assert.InRange(level2.countdown, running + 2.9f, running + 3);
        level.CloseTimerSucess();
        Host.Run(3.1f);
        Assert.Equal(1, Time.timeScale);
        Assert.False(level.touchDisabler.activeSelf);

        level.Retry();
        Host.Run(0.1f);
        // The next drop gets delay plus 3, for example 20 + 3 = 23 for the free bomb or 25 + 3 =
        // 28 for the blue one. The drop after that is back to the plain delay, so the extra time
        // applies only once.
        Assert.InRange(level2.countdown, delay + 2.8f, delay + 3);
        level.Retry();
        Host.Run(0.1f);
        Assert.InRange(level2.countdown, delay - 0.2f, delay);
    }

    [Theory]
    [InlineData("NextLevel", 4, 5f)]
    [InlineData("Mainmenu", Scenes.Menu, 0f)]
    public void LeavesThroughTheLoadingBar(string button, int scene, float wait)
    {
        // The registered builder sets built, which shows when the target scene is actually loaded.
        bool built = false;
        Host.RegisterScene(scene, () => built = true);
        level2 level = Scenes.MakeLevel1();
        typeof(level2).GetMethod(button).Invoke(level, null);
        Assert.True(level.loadingBar.activeSelf);
        // The scene is not built by wait − 0.1 s but is built by wait + 0.1 s, and the slider has
        // moved above 0 by then. NextLevel waits 5 s, and Mainmenu starts at once.
        Host.Run(wait - 0.1f);
        Assert.False(built);
        Host.Run(0.2f);
        Assert.True(level.slider.value > 0);
        Assert.True(built);
    }
}
