using UnityEngine;
using Xunit;

public class ClassicLevelTests : GameTest
{
    [Fact]
    public void BombDropsReachesSafeSpotThenExplodesAfterWinRetry()
    {
        level2 level = Scenes.MakeLevel1();
        Host.Run(1.4f);
        Assert.Empty(Bombs());
        Host.Run(0.2f);
        GameObject bomb = Assert.Single(Bombs());
        Host.Step();
        Assert.InRange(level2.countdown, 19.9f, 20f);

        Touch(sucessIndicator.instance, bomb);
        Host.Step(0.02f);
        Assert.True(level.won.activeSelf);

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
}
