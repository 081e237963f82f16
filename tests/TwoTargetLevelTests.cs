/*
 * Tests level2B, which is won only when the bomb is in both sucessIndicator and sucessIndicator2.
 * MakeTwoTargetLevel spawns both targets with colliders and a level with a 10-second delay and a
 * blast2B bomb.
 */
using UnityEngine;
using Xunit;

public class TwoTargetLevelTests : GameTest
{
    sucessIndicator2 target2;

    level2B MakeTwoTargetLevel()
    {
        Host.Spawn<sucessIndicator>("target 1", t => t.gameObject.AddComponent<BoxCollider>());
        target2 = Host.Spawn<sucessIndicator2>("target 2", t => t.gameObject.AddComponent<BoxCollider>());
        return Host.Spawn<level2B>("level2B", l =>
        {
            l.gameObject.AddComponent<AudioSource>();
            l.delay2b = 10;
            l.bomb1 = Scenes.Bomb("bomb", typeof(blast2B));
        });
    }

    [Fact]
    public void DropsAfterThreeSecondsAgainAfterABlastAndWinsOnBothTargets()
    {
        level2B level = MakeTwoTargetLevel();
        // The first drop happens between 2.9 and 3.1 seconds; the bomb blasts 10 seconds later
        // with blastSound set, and a new one drops within 3 seconds.
        Host.Run(2.9f);
        Assert.Empty(Bombs());
        Host.Run(0.2f);
        Assert.Single(Bombs());
        Host.Run(10);
        Assert.Empty(Bombs());
        Assert.True(blast2B.blastSound);
        Host.Run(3);
        GameObject bomb = Assert.Single(Bombs());

        Touch(sucessIndicator.instance, bomb);
        Touch(target2, bomb);
        Host.Step(0.02f);
        Assert.True(level.won.activeSelf);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void OneTargetAloneDoesNotWinAndOnlyBomb1SafeStopsTheBlast(bool first)
    {
        level2B level = MakeTwoTargetLevel();
        Host.Run(3.1f);
        // With only one target touched, the level is not won after 10.1 seconds, and the bomb
        // survives only if it touched the first target.
        Touch(first ? sucessIndicator.instance : (Component)target2, Bombs()[0]);
        Host.Run(10.1f);
        Assert.False(level.won.activeSelf);
        Assert.Equal(first ? 1 : 0, Bombs().Length);
    }
}
