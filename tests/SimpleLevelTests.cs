/*
 * Checks the single-bomb level3 timeline. No bomb exists before 1.5 seconds and one exists after.
 * Ten seconds later the bomb is gone and the wave effect shows. A new bomb drops about 1.6 seconds
 * after that, and the level counts as won once that bomb reaches the safe spot.
 */
using UnityEngine;
using Xunit;

public class SimpleLevelTests : GameTest
{
    [Fact]
    public void DropsAfterOneAndAHalfSecondsAgainAfterABlastAndWinsOnSuccess()
    {
        Host.Spawn<sucessIndicator>("safe spot");
        Host.Spawn<level2>("bomb timer", l => { l.enabled = false; l.delay = 10; });
        level3 level = Host.Spawn<level3>("level3", l => { l.gameObject.AddComponent<AudioSource>(); l.bomb1 = Scenes.Bomb("bomb1"); });
        Host.Run(1.45f);
        Assert.Empty(Bombs());
        Host.Run(0.1f);
        Assert.Single(Bombs());
        Host.Run(10f);
        Assert.True(level.waveFX.activeSelf);
        Assert.Empty(Bombs());
        Host.Run(1.6f);
        GameObject bomb = Assert.Single(Bombs());
        Assert.False(level.won.activeSelf);
        Touch(sucessIndicator.instance, bomb);
        Host.Step(0.02f);
        Assert.True(level.won.activeSelf);
        // Once the level is won, the remaining bomb stays put and no further blast or drop happens
        // over the next 10 seconds.
        Host.Run(10f);
        Assert.Single(Bombs());
    }
}
