/*
 * Tests trigger components that react when a bomb enters them. Success indicators and case checks
 * set their flags, and multi-bomb cases count bombs on their level. Other cases cover the ice
 * level enabling its second target later, lvl14BCount counting with a cooldown, the last level
 * opening the house, Frika's animation stopping, garbage being cleared, and a collectible being
 * saved. House.Make builds a target of a given type and House.Bomb builds the object that touches
 * it.
 */
using System;
using UnityEngine;
using Xunit;

public class TargetTests : GameTest
{
    /// <summary>
    /// Reads a public field by name through reflection; static fields are read with a null target,
    /// so one helper serves both per-instance and shared flags.
    /// </summary>
    static object Flag(Component target, string flag)
    {
        System.Reflection.FieldInfo f = target.GetType().GetField(flag);
        return f.GetValue(f.IsStatic ? null : target);
    }

    [Theory]
    [InlineData(typeof(sucessIndicator), "bomb1sucess")]
    [InlineData(typeof(sucessIndicator2), "bomb2sucess")]
    [InlineData(typeof(caseCheck), "Casebombsucess")]
    [InlineData(typeof(caseCheckGarage), "Casebombsucess")]
    public void BombEnteringTargetSetsItsFlag(Type type, string flag)
    {
        MonoBehaviour target = House.Make(type);
        // An object made with "Player" must leave the flag false, while a plain bomb sets it.
        Touch(target, House.Bomb("Player"));
        Assert.Equal(false, Flag(target, flag));
        Touch(target, House.Bomb());
        Assert.Equal(true, Flag(target, flag));
    }

    [Theory]
    [InlineData(typeof(caseChecklvl9), typeof(lvl9))]
    [InlineData(typeof(caseChecklvl11), typeof(ThreeBM1))]
    public void CaseOfMultiBombLevelCountsEachSafeBomb(Type type, Type levelType)
    {
        MonoBehaviour level = House.Make(levelType);
        MonoBehaviour safe = House.Make(type);
        // Two separate bombs entering the case raise the level's bombsSafeCount to 2, so every
        // entry is counted, not just the first.
        Touch(safe, House.Bomb());
        Touch(safe, House.Bomb());
        Assert.Equal(true, Flag(safe, "Casebombsucess"));
        Assert.Equal(2, Flag(level, "bombsSafeCount"));
    }

    [Fact]
    public void IceLevelSafeSpotEnablesSecondTargetFourSecondsLater()
    {
        sucessIndicatorlvl10 safe = (sucessIndicatorlvl10)House.Make(typeof(sucessIndicatorlvl10));
        // One Step first, so the second target's initial disabled state is in place before the
        // bomb arrives.
        Host.Step();
        Assert.False(safe.win2.enabled);

        Touch(safe, House.Bomb());
        Assert.True(safe.bomb1sucess);
        // The safe spot turns its own collider off on success, so later entries cannot trigger it
        // again.
        Assert.False(safe.GetComponent<BoxCollider>().enabled);
        // win2 becomes enabled between 3.9 and 4.1 seconds after the hit.
        Host.Run(3.9f);
        Assert.False(safe.win2.enabled);
        Host.Run(0.2f);
        Assert.True(safe.win2.enabled);
    }

    [Fact]
    public void IceBombMarkersFollowSuccessAndExplosion()
    {
        sucessIndicatorlvl10 safe = (sucessIndicatorlvl10)House.Make(typeof(sucessIndicatorlvl10));
        icebombverify marks = Host.Spawn<icebombverify>("verify");
        // s1 is forced on so the test can see success turn it off.
        marks.s1.SetActive(true);
        Touch(safe, House.Bomb());
        // s1 is off by 0.9 seconds after success, and s2 turns on between 0.9 and 1.1 seconds.
        Host.Run(0.9f);
        Assert.False(marks.s1.activeSelf);
        Assert.False(marks.s2.activeSelf);
        Host.Run(0.2f);
        Assert.True(marks.s2.activeSelf);

        // Setting the shared static blastIce.hasExploded is enough for the markers to flip back
        // one frame later.
        blastIce.hasExploded = true;
        Host.Step();
        Assert.True(marks.s1.activeSelf);
        Assert.False(marks.s2.activeSelf);
    }

    [Fact]
    public void LastLevelCounterCountsOncePerHalfSecondAndWinsAtTwo()
    {
        lvl14BCount counter = (lvl14BCount)House.Make(typeof(lvl14BCount));
        BoxCollider box = counter.GetComponent<BoxCollider>();
        GameObject bomb = House.Bomb();
        // Keeps the bomb inside the trigger for seconds*60 steps, touching again on each step
        // while the collider is enabled, so the counter receives a new touch every time it
        // re-enables.
        void Stay(float seconds)
        {
            for (int i = (int)(seconds * 60); i > 0; i--)
            {
                if (box.enabled) Touch(counter, bomb);
                Host.Step();
            }
        }
        Stay(0.45f);
        // Only one count despite many steps, because the collider is off during the cooldown and
        // the loop then skips touching.
        Assert.Equal(1, lvl14BCount.bCount);
        Assert.False(counter.won.activeSelf);
        Stay(0.1f);
        // By about 0.55 seconds the collider is back on, which matches a half-second cooldown.
        Assert.True(box.enabled);
        // The same bomb still inside when the collider comes back on is not counted again.
        Assert.Equal(1, lvl14BCount.bCount);
        // A different bomb object is counted, bringing bCount to 2, which shows the win and the
        // touch disabler.
        bomb = House.Bomb();
        Stay(0.05f);
        Assert.Equal(2, lvl14BCount.bCount);
        Assert.True(counter.won.activeSelf);
        Assert.True(counter.touchDisabler.activeSelf);
    }

    [Fact]
    public void LastLevelTriggerOpensHouseAndDropsNextBomb()
    {
        Host.Spawn<sucessIndicator>("safe spot");
        Host.Spawn<levelLast>("levelLast", l => l.freeBomb = Host.MakePrefab("freeBomb", "Bomb1"));
        levelLastTrigger trigger = Host.Spawn<levelLastTrigger>("trigger");
        trigger.chan.SetActive(true);
        trigger.topHouse.SetActive(true);
        // The "Player" object goes first to show it does not trigger anything; the plain bomb then
        // hides chan and topHouse and sets the animator's cam bool.
        Touch(trigger, House.Bomb("Player"));
        Touch(trigger, House.Bomb());

        Assert.False(trigger.chan.activeSelf);
        Assert.False(trigger.topHouse.activeSelf);
        Assert.True(trigger.anim.GetBool("cam"));
        // Just over three seconds later another bomb has been dropped, making two.
        Host.Run(3.1f);
        Assert.Equal(2, Bombs().Length);
    }

    [Fact]
    public void BombStopsFrikaAnimation()
    {
        stopAnimFrika stop = Host.Spawn<stopAnimFrika>("frika");
        Touch(stop, House.Bomb());
        Assert.False(stop.anim.enabled);
    }

    [Fact]
    public void GarbageClearRemovesWholeH1ObjectAndFlagsClearedThreeSecondsLater()
    {
        garbageClear clear = Host.Spawn<garbageClear>("bin");
        GameObject bag = new GameObject("bag");
        // The H1 piece is parented under bag so the test can check that the whole parent object
        // goes, not only the touched child.
        GameObject piece = House.Bomb("H1");
        piece.transform.SetParent(bag.transform);
        Touch(clear, piece);
        // Both objects are gone within 2.9 seconds, but Gcleared only turns true between 2.9 and
        // 3.1 seconds.
        Host.Run(2.9f);
        Assert.False(bag);
        Assert.False(piece);
        Assert.False(garbageClear.Gcleared);
        Host.Run(0.2f);
        Assert.True(garbageClear.Gcleared);
    }

    [Fact]
    public void BombCollectingRikaSavesCountAndKeyHidesItAndPlaysSoundForOneSecond()
    {
        // Both the saved pref and the static count start at 7 so the step to 8 is visible.
        PlayerPrefs.SetInt("RikaSaved", 7);
        rotateCollectible.rikasCollected = 7;
        // The audio source starts disabled so turning it on is observable.
        soundRikaFun sound = Host.Spawn<soundRikaFun>("rika sound", s => s.au.enabled = false);
        rotateCollectible rika = Host.Spawn<rotateCollectible>("rika", r => r.key = "r43");
        Host.Step();

        Touch(rika, House.Bomb());
        Assert.Equal(8, PlayerPrefs.GetInt("RikaSaved"));
        Assert.Equal(1, PlayerPrefs.GetInt("r43"));
        Assert.False(rika.gameObject.activeSelf);
        // The sound turns on one frame after collection and turns off between 0.9 and 1.1 seconds
        // later.
        Host.Step();
        Assert.True(sound.au.enabled);
        Host.Run(0.9f);
        Assert.True(sound.au.enabled);
        Host.Run(0.2f);
        Assert.False(sound.au.enabled);
    }
}
