/*
 * Drives the last level through a shared test host: each test spawns a roof trigger, a bomb
 * counter, a level built by Scenes.MakeLevel1 and a levelLast, then advances simulated time with
 * Host.Run and Host.Step. One test follows a bomb through the roof to the win. The other checks
 * the counter's lockout and the level's RetryLvlLast reset.
 */
using UnityEngine;
using Xunit;

public class LastLevelTests : GameTest
{
    readonly levelLastTrigger trigger;
    readonly lvl14BCount count;
    readonly level2 level;

    public LastLevelTests()
    {
        trigger = Host.Spawn<levelLastTrigger>("roof trigger");
        count = Host.Spawn<lvl14BCount>("bomb count", c => c.gameObject.AddComponent<BoxCollider>().isTrigger = true);
        level = Scenes.MakeLevel1();
        // Level and trigger share one chan, so what RetryLvlLast restores shows on trigger.chan.
        level.chan = trigger.chan;
        Host.Spawn<levelLast>("levelLast", l => { l.gameObject.AddComponent<AudioSource>(); l.freeBomb = level.freeBomb; });
    }

    [Fact]
    public void BombThroughTheRoofDropsTheNextAndTwoCountedWin()
    {
        Host.Run(1.6f);
        GameObject first = Assert.Single(Bombs());
        Touch(trigger, first);
        Assert.False(trigger.topHouse.activeSelf || trigger.chan.activeSelf);
        Assert.True(trigger.anim.GetBool("cam"));
        // The next bomb falls between 2.9 and 3.1 seconds after the roof touch.
        Host.Run(2.9f);
        Assert.Single(Bombs());
        Host.Run(0.2f);
        Assert.Equal(2, Bombs().Length);
        // Two bombs down count the shared countdown at the normal pace.
        float running = level2.countdown;
        Host.Run(1);
        Assert.InRange(level2.countdown, running - 1.05f, running - 0.95f);

        Touch(count, first);
        // The 0.6 s wait outlasts the counter's half-second collider lockout, so the second bomb
        // can be counted.
        Host.Run(0.6f);
        Assert.False(count.won.activeSelf);
        Touch(count, Bombs()[1]);
        Host.Step(0.02f);
        Assert.True(count.won.activeSelf && levelLast.instance.won.activeSelf);
    }

    [Fact]
    public void CountsOncePerHalfSecondAndRetryLvlLastResetsCountAndCamera()
    {
        Host.Run(1.6f);
        Touch(trigger, Bombs()[0]);
        Host.Run(3.1f);
        Touch(count, Bombs()[0]);
        Assert.Equal(1, lvl14BCount.bCount);
        Assert.False(count.GetComponent<BoxCollider>().enabled);
        Host.Run(0.45f);
        Assert.False(count.GetComponent<BoxCollider>().enabled);
        Host.Run(0.1f);
        Assert.True(count.GetComponent<BoxCollider>().enabled);

        level.RetryLvlLast();
        Host.Run(0.1f);
        Assert.Equal(0, lvl14BCount.bCount);
        Assert.True(trigger.topHouse.activeSelf && trigger.chan.activeSelf);
        Assert.False(trigger.anim.GetBool("cam"));
        Assert.Equal(1, Ads_Punish.blastedTimes);
        Assert.Single(Bombs());
    }
}
