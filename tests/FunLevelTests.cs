/*
 * Exercises FunlvlManager on the small scene that MakeFunLevel spawns: a target, a camera point,
 * and a bomb with blastFun. A bomb drops about one second after start or after a restart, and
 * reaching the target wins. If no success is touched, the bomb blasts when the 10 s delay ends,
 * which means game over. Only restartGO counts toward blastedTimes. Bomb2 drops a second bomb a
 * second later. Pause holds the static countdown until three seconds after Unpause. The two
 * buttons load their scene index behind the loading bar.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FunLevelTests : GameTest
{
    static FunlvlManager MakeFunLevel()
    {
        Host.Spawn<sucessIndicator>("target", t => t.gameObject.AddComponent<BoxCollider>());
        Host.Spawn<camPointfun>("camPoint");
        return Host.Spawn<FunlvlManager>("FunlvlManager", l =>
        {
            // delay 10 is the countdown before the blast. 9 and 2 are the build indexes that the
            // loading theory expects to become active.
            l.delay = 10;
            l.LeveltoLoad = 9;
            l.mainmenuScene = 2;
            l.bomb1 = Scenes.Bomb("bomb", typeof(blastFun));
        });
    }

    [Fact]
    public void DropsAfterOneSecondWinsOnSuccessAndABlastIsGameOver()
    {
        FunlvlManager level = MakeFunLevel();
        Host.Run(0.9f);
        Assert.Empty(Bombs());
        Host.Run(0.2f);
        Touch(sucessIndicator.instance, Assert.Single(Bombs()));
        Host.Step();
        Assert.True(level.won.activeSelf);

        // WinrestartGO removes the bomb at once. A new one drops within a second, and a blast 10.1
        // s later brings game over without counting a retry.
        level.WinrestartGO();
        Host.Step();
        Assert.False(level.won.activeSelf);
        Assert.Empty(Bombs());
        Host.Run(1);
        Assert.Single(Bombs());
        Host.Run(10.1f);
        Assert.Empty(Bombs());
        Assert.True(level.go.activeSelf);
        Assert.Equal(0, Ads_Punish.blastedTimes);

        // Unlike WinrestartGO, restartGO is counted, raising blastedTimes from 0 to 1.
        level.restartGO();
        Assert.False(level.go.activeSelf);
        Assert.Equal(1, Ads_Punish.blastedTimes);
        Host.Run(1.1f);
        Assert.Single(Bombs());
        Assert.False(level.go.activeSelf);
    }

    [Fact]
    public void Bomb2DropsAnotherBombOneSecondLater()
    {
        FunlvlManager level = MakeFunLevel();
        Host.Run(1.1f);
        level.Bomb2();
        Host.Run(0.9f);
        Assert.Single(Bombs());
        Host.Run(0.2f);
        Assert.Equal(2, Bombs().Length);
    }

    [Fact]
    public void PauseStopsTheCountdownUntilThreeSecondsAfterUnpause()
    {
        FunlvlManager level = MakeFunLevel();
        Host.Run(2);
        level.Pause();
        // The static countdown stays exactly the same through 5 s of pause.
        float countdown = FunlvlManager.countdown;
        Host.Run(5);
        Assert.Equal(countdown, FunlvlManager.countdown);
        Assert.True(level.pauseMenuB.activeSelf);

        level.Unpause();
        Host.Run(2.9f);
        Assert.True(level.Ready.activeSelf);
        Host.Run(0.2f);
        Assert.False(level.Ready.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(level.pauseMenu.activeSelf);
    }

    [Fact]
    public void MuteAndUnmute()
    {
        FunlvlManager level = MakeFunLevel();
        level.Mute();
        Assert.Equal(0, AudioListener.volume);
        Assert.True(level.unmute.activeSelf);
        level.unMute();
        Assert.Equal(1, AudioListener.volume);
        Assert.False(level.unmute.activeSelf);
    }

    [Theory]
    [InlineData(nameof(FunlvlManager.NextLevel), 9, 5)]
    [InlineData(nameof(FunlvlManager.mainmenu), 2, 0)]
    public void LoadsItsSceneBehindTheLoadingBar(string button, int scene, float wait)
    {
        FunlvlManager level = MakeFunLevel();
        Host.Step();
        typeof(FunlvlManager).GetMethod(button).Invoke(level, null);
        Assert.True(level.loadingBar.activeSelf);
        Host.Run(wait);
        // No scene has been loaded since the Host reset, so the active index is still -1 until the
        // load finishes within 0.2 s after the wait.
        Assert.Equal(-1, SceneManager.GetActiveScene().buildIndex);
        Host.Run(0.2f);
        Assert.Equal(scene, SceneManager.GetActiveScene().buildIndex);
    }
}
