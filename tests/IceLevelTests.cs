/*
 * Builds the ice level by hand and checks lvl10 together with level2Ice. Two bombs drop, the first
 * between 1.4 and 1.6 s and the second between 2.9 and 3.1 s, and each has its own target. Bomb 1
 * on target 1 switches s1 to s2 and enables target 2 about four seconds later. The ice bomb on the
 * enabled target 2 then wins. The tests also cover game over when only bomb 1 is safe, the counted
 * Retry and its resets, the ad warning after four retries, each selected bomb's countdown, and
 * that collected rikas stay hidden.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class IceLevelTests : GameTest
{
    /// <summary>
    /// Set by MakeIceLevel and read by the assertions.
    /// </summary>
    lvl10 level;
    level2Ice ice;
    sucessIndicator2 target2;
    icebombverify verify;

    // The host's part of the ice level: bomb 1's target (win1) turns on target 2 (win2).
    void MakeIceLevel()
    {
        Host.Spawn<ads>("ads");
        target2 = Host.Spawn<sucessIndicator2>("target 2", t => t.gameObject.AddComponent<BoxCollider>());
        Host.Spawn<sucessIndicatorlvl10>("target 1", t =>
        {
            t.gameObject.AddComponent<BoxCollider>();
            t.win2 = target2.GetComponent<BoxCollider>();
        });
        Host.Spawn<fireChimney>("chimney");
        Host.Spawn<ratingManagerIce>("rating");
        verify = Host.Spawn<icebombverify>("verify", v => v.s1.SetActive(true));
        ice = Host.Spawn<level2Ice>("level2Ice", l =>
        {
            l.gameObject.AddComponent<AudioSource>();
            l.bomb1 = Scenes.Bomb("iceBomb", typeof(blastIce), typeof(bomb1Ice));
            foreach (GameObject r in new[] { l.rika1, l.rika2, l.rika3, l.rika4 }) r.SetActive(true);
        });
        level = Host.Spawn<lvl10>("lvl10", l =>
        {
            l.gameObject.AddComponent<AudioSource>();
            l.delay = l.realTime = 10;
            l.delayBlue = 14;
            l.timert.SetActive(true);
            // Both managers share one win panel, so the win can be checked through ice.won.
            l.won = ice.won;
            // win1 and win2 are the targets' own colliders, so the enabled state that lvl10 sets
            // on them can be asserted.
            l.win1 = sucessIndicatorlvl10.instance.GetComponent<BoxCollider>();
            l.win2 = target2.GetComponent<BoxCollider>();
            l.freeBomb = Scenes.Bomb("freeBomb", typeof(blastlvl10));
            l.blueBomb = Scenes.Bomb("blueBomb", typeof(blastlvl10));
            l.watermelonBomb = Scenes.Bomb("watermelonBomb", typeof(blastlvl10));
        });
    }

    [Fact]
    public void BothBombsDropAndWinWhenBothReachTheirTargets()
    {
        MakeIceLevel();
        Host.Run(1.4f);
        Assert.Empty(Bombs());
        Host.Run(0.2f);
        GameObject bomb1 = Assert.Single(Bombs());
        Host.Run(1.3f);
        Assert.Single(Bombs());
        Host.Run(0.2f);
        Assert.Equal(2, Bombs().Length);

        Touch(sucessIndicatorlvl10.instance, bomb1);
        // 1.1 s after bomb 1 reaches target 1, s1 is off and s2 is on. Target 2's collider turns
        // on between 3.9 and 4.1 s after the touch.
        Host.Run(1.1f);
        Assert.False(verify.s1.activeSelf);
        Assert.True(verify.s2.activeSelf);
        Host.Run(2.8f);
        Assert.False(level.win2.enabled);
        Host.Run(0.2f);
        Assert.True(level.win2.enabled);
        Assert.False(ice.won.activeSelf);

        Touch(target2, IceBomb());
        Host.Step(0.02f);
        Assert.True(ice.won.activeSelf);
        // With both bombs safe, 10 more seconds bring neither a blast nor game over, and both
        // bombs remain.
        Host.Run(10);
        Assert.Equal(2, Bombs().Length);
        Assert.False(level.Gover.activeSelf);

        // WINRetry re-enables target 1, disables target 2 and clears both success flags, and it is
        // not counted. One bomb is there right after, and both are there within 3 s.
        level.WINRetry();
        Host.Step();
        Assert.False(ice.won.activeSelf);
        Assert.True(level.win1.enabled);
        Assert.False(level.win2.enabled);
        Assert.False(sucessIndicatorlvl10.instance.bomb1sucess || sucessIndicator2.bomb2sucess);
        Assert.Single(Bombs());
        Host.Run(3);
        Assert.Equal(2, Bombs().Length);
        Assert.Equal(0, Ads_Punish.blastedTimes);
    }

    [Fact]
    public void BlastWithOnlyBomb1SafeIsGameOverAndStartAfterGameOverDropsBothAgain()
    {
        MakeIceLevel();
        Host.Run(3.1f);
        Touch(sucessIndicatorlvl10.instance, Bomb1());
        // 11.4 s in total shows two bombs, and 11.7 s shows none: the blast of the 10 s countdown
        // from the drop near 1.5 s. Gover follows about one second later.
        Host.Run(8.3f);
        Assert.Equal(2, Bombs().Length);
        Host.Run(0.3f);
        Assert.Empty(Bombs());
        Assert.False(level.Gover.activeSelf);
        Host.Run(1);
        Assert.True(level.Gover.activeSelf);
        // The chimney is lit so that the reset by startAfterGOverICEBOMB can be seen. That restart
        // is not counted.
        fireChimney.instance.chimneyON = true;

        level.startAfterGOverICEBOMB();
        Assert.False(level.Gover.activeSelf);
        Assert.False(fireChimney.instance.chimneyON);
        Host.Run(0.1f);
        Assert.Single(Bombs());
        Host.Run(3);
        Assert.Equal(2, Bombs().Length);
        Assert.False(level.Gover.activeSelf);
        Assert.Equal(0, Ads_Punish.blastedTimes);
    }

    [Fact]
    public void RetryIsCountedAndResetsTargetsChimneyAndBothBombs()
    {
        MakeIceLevel();
        Host.Run(3.1f);
        Touch(sucessIndicatorlvl10.instance, Bomb1());
        Host.Run(4.1f);
        Assert.True(level.win2.enabled);
        // Lighting the chimney and its fire shows that Retry puts both back.
        fireChimney.instance.chimneyON = true;
        fireChimney.instance.fire.SetActive(true);

        level.Retry();
        Host.Step();
        Assert.Equal(1, Ads_Punish.blastedTimes);
        Assert.False(sucessIndicatorlvl10.instance.bomb1sucess);
        Assert.True(level.win1.enabled);
        Assert.False(level.win2.enabled);
        Assert.False(fireChimney.instance.chimneyON || fireChimney.instance.fire.activeSelf);
        Assert.Single(Bombs());
        Host.Run(3);
        Assert.Equal(2, Bombs().Length);
    }

    [Fact]
    public void FourthRetryShowsTheAdWarningOnceForFiveSeconds()
    {
        MakeIceLevel();
        Host.Run(3.1f);
        for (int i = 0; i < 4; i++) { level.Retry(); Host.Run(0.1f); }
        Assert.True(level.adWarning.activeSelf);
        // Slow frames, then fast ones: once hidden, no physics step shows it again.
        Host.Run(5.2f, 0.1f);
        for (int i = 0; i < 5; i++) { Host.Step(0.02f); Assert.False(level.adWarning.activeSelf); }
    }

    [Theory]
    [InlineData("none", "freeBomb", 10)]
    [InlineData("blueBombselected", "blueBomb", 13)]
    [InlineData("WatermelonBombselected", "watermelonBomb", 5000)]
    public void SelectedBombDropsWithItsDelay(string selected, string bomb, int countdown)
    {
        // A key that matches no bomb leaves the free bomb with its 10 s delay.
        PlayerPrefs.SetInt(selected, 1);
        MakeIceLevel();
        Host.Run(1.6f);
        Assert.Equal(bomb + "(Clone)", Assert.Single(Bombs()).name);
        // The watermelon bomb's 5000 comes with the timer hidden.
        Assert.InRange(lvl10.countdown, countdown - 0.1f, countdown);
        Assert.Equal(selected != "WatermelonBombselected", level.timert.activeSelf);
    }

    [Fact]
    public void CollectedRikasStayHidden()
    {
        // Saving r43 and r46 leaves rika1 and rika4 hidden, while rika2 and rika3 stay active as
        // MakeIceLevel set them.
        PlayerPrefs.SetInt("r43", 1);
        PlayerPrefs.SetInt("r46", 1);
        MakeIceLevel();
        Host.Run(0.1f);
        Assert.Equal(new[] { false, true, true, false }, new[] { ice.rika1, ice.rika2, ice.rika3, ice.rika4 }.Select(r => r.activeSelf));
    }

    /// <summary>
    /// Both bombs carry the Bomb1 tag, so they are told apart by their blast component.
    /// </summary>
    GameObject IceBomb() => Bombs().Single(b => b.GetComponent<blastIce>() != null);
    GameObject Bomb1() => Bombs().Single(b => b.GetComponent<blastlvl10>() != null);
}
