/*
 * Tests the two-bomb level lvl9 with the same helpers as the three-bomb tests. MakeLevel spawns
 * its collaborators, a trigger case and every bomb prefab. Land lands the newest bomb, into the
 * case by default. Covers winning with both bombs safe, explosion from a hazard or a timeout,
 * retries, the countdown of each selected bomb kind, and the shared menus and loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TwoBombLevelTests : GameTest
{
    static caseChecklvl9 box;

    static lvl9 MakeLevel()
    {
        Host.Spawn<ads>("ads");
        Host.Spawn<ShopManager>("ShopManager");
        Host.Spawn<ratingManagerLvl9>("rating");
        Host.Spawn<transparency>("transparency");
        Host.Spawn<case_touch>("case touch");
        box = Host.Spawn<caseChecklvl9>("case");
        box.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        return Host.Spawn<lvl9>("lvl9", l =>
        {
            l.gameObject.AddComponent<AudioSource>();
            l.delay = l.realTime = 20;
            l.delayBlue = 25;
            // The test later checks that the second bomb appears exactly at this position.
            l.bomb2Pos.position = new Vector3(3, 5, 0);
            // Only one DUP blast type is given, so DUP bombs carry bomb1lvl9 and lvl9Blast1.
            ThreeBombLevelTests.SetBombs(l, typeof(bomb1lvl9), typeof(lvl9Blast), typeof(lvl9Blast1));
        });
    }

    static GameObject Newest() => Bombs()[Bombs().Length - 1];

    /// <summary>
    /// Land() sends the newest bomb into the case, while Land(false) only lands it on the floor.
    /// </summary>
    static void Land(bool intoCase = true) => ThreeBombLevelTests.Land(Newest(), typeof(bomb1lvl9), intoCase ? box : null);

    [Fact]
    public void TwoBombsLandCountDownAndWinWhenBothAreSafe()
    {
        lvl9 level = MakeLevel();
        Host.Run(2);
        Assert.Equal(20, lvl9.countdown);
        Land();
        Host.Run(5);
        Assert.InRange(lvl9.countdown, 14.9f, 15.1f);
        // At 16.1 seconds the second drop, freeBombDUP, sits at bomb2Pos.
        Host.Run(9.1f);
        Assert.Equal(new Vector3(3, 5, 0), Newest().transform.position);
        Assert.Equal("freeBombDUP(Clone)", Newest().name);
        Assert.False(level.won.activeSelf);
        Land();
        // 21 seconds after the second landing both bombs are safe, so the level is won without any
        // blast.
        Host.Run(21);
        Assert.True(level.won.activeSelf && lvl9.twoBombsSafe);
        Assert.Equal(2, Bombs().Length);
        Assert.False(lvl9Blast.hasExploded || lvl9Blast1.hasExploded || level.GOver.activeSelf);
    }

    [Fact]
    public void HazardOrTimeoutExplodesBothAndStartAfterGOverDropsAgain()
    {
        lvl9 level = MakeLevel();
        Host.Run(5);
        Component bomb = Newest().GetComponent<lvl9Blast>();
        // An object tagged "Bomb1" colliding with the blast script makes the bomb explode and game
        // over show within 1.1 seconds, clearing all bombs.
        GameObject hazard = new GameObject("hazard") { tag = "Bomb1" };
        hazard.AddComponent<BoxCollider>();
        Touch(bomb, hazard, "OnCollisionEnter");
        Host.Run(1.1f);
        Assert.True(lvl9Blast.hasExploded && level.GOver.activeSelf);
        Assert.Empty(Bombs());

        // After startAfterGOver the first bomb drops at once and lands outside the case; the
        // second drops between 15.8 and 16.1 seconds.
        level.startAfterGOver();
        Host.Run(0.1f);
        Assert.Single(Bombs());
        Land(false);
        Host.Run(15.7f);
        Assert.Single(Bombs());
        Assert.False(level.GOver.activeSelf);
        Host.Run(0.3f);
        Land(false);
        // Both bombs still exist 19.9 seconds after the second landing, well past 20 seconds from
        // the first, so the explosion follows the second landing.
        Host.Run(19.9f);
        Assert.Equal(2, Bombs().Length);
        Host.Run(0.2f);
        Assert.True(lvl9Blast.hasExploded && lvl9Blast1.hasExploded);
        Assert.Empty(Bombs());
    }

    [Theory]
    [InlineData("retry", 1)]
    [InlineData("WINretry", 0)]
    [InlineData("startAfterGOver", 0)]
    public void RetriesResetAndDropAgain(string retry, int counted)
    {
        lvl9 level = MakeLevel();
        Host.Run(5);
        Land();
        Host.Run(1);
        Assert.False(case_touch.instance.enabled);

        // Only retry increments blastedTimes; the other two reset the level without counting a
        // blast.
        typeof(lvl9).GetMethod(retry).Invoke(level, null);
        Assert.Equal(counted, Ads_Punish.blastedTimes);
        Assert.Equal(0, level.bombsSafeCount);
        Assert.False(caseChecklvl9.Casebombsucess);
        Assert.True(case_touch.instance.enabled);
        // After a reset the first bomb drops within 0.1 seconds and the second between 15.8 and
        // 16.1 seconds.
        Host.Run(0.1f);
        Assert.Single(Bombs());
        Host.Run(15.7f);
        Assert.Single(Bombs());
        Host.Run(0.3f);
        Assert.Equal(2, Bombs().Length);
    }

    /// <summary>
    /// For the blue bomb the second countdown is 28 rather than 25; watermelon uses 5000 for both
    /// bombs.
    /// </summary>
    [Theory]
    [InlineData(null, "freeBomb", 20, 20)]
    [InlineData("blueBombselected", "blueBomb", 25, 28)]
    [InlineData("WatermelonBombselected", "watermelonBomb", 5000, 5000)]
    public void SelectedBombDropsWithItsCountdown(string key, string name, int first, int second)
    {
        if (key != null) PlayerPrefs.SetInt(key, 1);
        MakeLevel();
        Host.Run(0.1f);
        Assert.Equal(name + "(Clone)", Newest().name);
        Assert.Equal(first, lvl9.countdown);
        Host.Run(16);
        Assert.Equal(name + "DUP(Clone)", Newest().name);
        Assert.Equal(second, lvl9.countdown);
    }

    [Fact]
    public void PauseHintsRewardsAndLoadingWorkAsInLevel1()
    {
        lvl9 level = MakeLevel();
        // Pause here happens at time zero, before any bomb has dropped.
        level.Pause();
        Assert.Equal(0, Time.timeScale);
        level.Unpause();
        Host.Run(3.1f);
        Assert.Equal(1, Time.timeScale);

        level.showHINTMenu();
        level.IncreaseTime();
        Host.Run(3.1f);
        Assert.Equal(23, level.delay);
        level.CloseTimerSucess();
        level.showBluePrint();
        Host.Run(3.1f);
        Assert.True(level.showBluePrintIMG.activeSelf);
        level.CloseBP();
        Host.Run(3.1f);
        Assert.False(level.touchDisabler.activeSelf);

        Host.RegisterScene(12, () => { });
        level.LeveltoLoad = 12;
        level.NextLevel();
        Host.Run(5.2f);
        Assert.Equal(12, SceneManager.GetActiveScene().buildIndex);
    }
}
