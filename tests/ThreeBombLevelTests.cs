/*
 * Drives the three-bomb level ThreeBM1 end to end. MakeLevel spawns its collaborators and a
 * trigger case, SetBombs fills every bomb prefab field through reflection, and Land makes a bomb
 * touch the floor and optionally the case. The tests cover drop timing, the shared static
 * countdown, a win with all three safe, timeout explosions with game over, retry variants,
 * selected bomb kinds, and the pause, hint, reward and loading menus. SetBombs and Land are
 * internal static so the two-bomb tests reuse them.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ThreeBombLevelTests : GameTest
{
    /// <summary>Sets each bomb kind's prefab (name) and DUP prefab (name + "DUP") on the level.</summary>
    internal static void SetBombs(object level, Type timer, Type blast, params Type[] dupBlasts)
    {
        // Eight kinds with a DUP twin each make 16 fields; Type.GetField finds only public fields,
        // so the level type must declare all 16 publicly.
        foreach (string k in new[] { "freeBomb", "freeBomb2", "blueBomb", "redBomb", "yellowBomb", "singleTNTbomb", "doubleTNTbomb", "watermelonBomb" })
            foreach (string n in new[] { k, k + "DUP" })
            {
                // For blueBomb the scripts are the timer and blast, while for blueBombDUP they are
                // the timer followed by every DUP blast, for example ThreeBomb1, ThreeBlast2 and
                // ThreeBlast3 here.
                Type[] scripts = n == k ? new[] { timer, blast } : dupBlasts.Prepend(timer).ToArray();
                GameObject bomb = Scenes.Bomb(n, scripts);
                // Skip(1) passes over the timer, so each blast script gets its own fx prefab in
                // its public fx field.
                foreach (Type b in scripts.Skip(1)) b.GetField("fx").SetValue(bomb.GetComponent(b), Host.MakePrefab("fx"));
                level.GetType().GetField(n).SetValue(level, bomb);
            }
    }

    /// <summary>The bomb hits the floor, then (if given) enters the case.</summary>
    internal static void Land(GameObject bomb, Type timer, Component box = null)
    {
        GameObject floor = new GameObject("floor");
        floor.AddComponent<BoxCollider>();
        // The floor collision is sent to the timer script's OnCollisionEnter, since the landing is
        // what the timer reacts to.
        Touch(bomb.GetComponent(timer), floor, "OnCollisionEnter");
        if (box != null) Touch(box, bomb);
    }

    static caseChecklvl11 box;

    static ThreeBM1 MakeLevel(int delay = 20)
    {
        Host.Spawn<ads>("ads");
        Host.Spawn<ShopManager>("ShopManager");
        Host.Spawn<ratingManagerlvl11>("rating");
        Host.Spawn<washing_touch>("washing machine");
        Host.Spawn<case_touch11>("case touch");
        box = Host.Spawn<caseChecklvl11>("case");
        // The case needs a trigger collider for bombs entering it to register.
        box.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        return Host.Spawn<ThreeBM1>("ThreeBM1", l =>
        {
            l.gameObject.AddComponent<AudioSource>();
            l.delay = l.realTime = delay;
            l.delayBlue = 25;
            SetBombs(l, typeof(ThreeBomb1), typeof(ThreeBlast1), typeof(ThreeBlast2), typeof(ThreeBlast3));
        });
    }

    /// <summary>
    /// Treats the last element of Bombs() as the most recent drop.
    /// </summary>
    static GameObject Newest() => Bombs()[Bombs().Length - 1];

    [Fact]
    public void ThreeBombsLandCountDownAndWinWhenAllAreSafe()
    {
        ThreeBM1 level = MakeLevel();
        Host.Run(3);
        // At 3 seconds the first bomb has dropped but not landed, and the countdown still reads
        // 20; 5 seconds after landing it reads about 15.
        Assert.Equal(20, ThreeBM1.countdown);
        Land(Newest(), typeof(ThreeBomb1), box);
        Host.Run(5);
        Assert.InRange(ThreeBM1.countdown, 14.9f, 15.1f);
        Host.Run(6);
        Land(Newest(), typeof(ThreeBomb1), box);
        Host.Run(12);
        // The third bomb lands outside the case, and the level is not won until that bomb also
        // enters the case.
        Land(Newest(), typeof(ThreeBomb1));
        Host.Run(1);
        Assert.False(level.won.activeSelf);
        Touch(box, Newest());
        // After 21 more seconds all three bombs remain, the win and wave show, and no blast or
        // game over has occurred.
        Host.Run(21);
        Assert.Equal(3, Bombs().Length);
        Assert.True(level.won.activeSelf && level.waveFX.activeSelf);
        Assert.False(ThreeBlast1.hasExploded || ThreeBlast2.hasExploded || ThreeBlast3.hasExploded || level.GOver.activeSelf);
    }

    [Fact]
    public void CountdownEndExplodesAllBombsStopsDropsAndShowsGameOver()
    {
        ThreeBM1 level = MakeLevel(10);
        // With a 10-second delay there are two bombs at 13.6 seconds, from the 1.5 and 13.5 drops.
        // The second lands, and its countdown runs out between 23.5 and 23.7 seconds.
        Host.Run(13.6f);
        Land(Newest(), typeof(ThreeBomb1));
        Host.Run(9.9f);
        Assert.Equal(2, Bombs().Length);
        Host.Run(0.2f);
        Assert.True(ThreeBlast1.hasExploded && ThreeBlast2.hasExploded && ThreeBlast3.hasExploded);
        Assert.Empty(Bombs());
        Assert.False(level.GOver.activeSelf);
        // Game over appears about a second after the explosion, and no further bombs drop after
        // it.
        Host.Run(1.1f);
        Assert.True(level.GOver.activeSelf);
        Host.Run(1);
        Assert.Empty(Bombs());
    }

    /// <summary>
    /// Per row: the yellow bomb's third drop is yellowBomb itself, not its DUP; the blue bomb's
    /// countdown is 23, then 26 on the third drop; watermelon uses 5000.
    /// </summary>
    [Theory]
    [InlineData(null, "freeBomb", "freeBombDUP", "freeBombDUP", 20, 20)]
    [InlineData("yellowBombselected", "yellowBomb", "yellowBombDUP", "yellowBomb", 20, 20)]
    [InlineData("blueBombselected", "blueBomb", "blueBombDUP", "blueBombDUP", 23, 26)]
    [InlineData("WatermelonBombselected", "watermelonBomb", "watermelonBombDUP", "watermelonBombDUP", 5000, 5000)]
    public void DropsAtOneAndAHalfThenTwelveAndTwentyFourSecondsLater(string key, string first, string second, string third, int countdown, int thirdCountdown)
    {
        if (key != null) PlayerPrefs.SetInt(key, 1);
        MakeLevel();
        float[] times = { 1.5f, 13.5f, 25.5f };
        string[] names = { first, second, third };
        for (int i = 0; i < 3; i++)
        {
            // Running by times[i] - 0.1 - Time.time keeps the schedule absolute; for i = 1 that is
            // 13.4 - 1.6 = 11.8 seconds.
            Host.Run(times[i] - 0.1f - Time.time);
            Assert.Equal(i, Bombs().Length);
            Host.Run(0.2f);
            Assert.Equal(names[i] + "(Clone)", Newest().name);
            Assert.Equal(i < 2 ? countdown : thirdCountdown, ThreeBM1.countdown);
        }
    }

    [Theory]
    [InlineData("RetryCase", 1)]
    [InlineData("WINRetryCase", 0)]
    [InlineData("startAfterGOver", 0)]
    public void RetriesResetAndDropAgain(string retry, int counted)
    {
        ThreeBM1 level = MakeLevel();
        Host.Run(2);
        // The bomb lands in the case, and both colliders are switched off so the retry can be seen
        // turning them back on.
        Land(Newest(), typeof(ThreeBomb1), box);
        level.bc.enabled = level.washingbc.enabled = false;
        Host.Run(3);
        Assert.False(case_touch11.instance.enabled);

        // Each retry method is invoked by name; only RetryCase increments Ads_Punish.blastedTimes.
        typeof(ThreeBM1).GetMethod(retry).Invoke(level, null);
        Assert.Equal(counted, Ads_Punish.blastedTimes);
        Assert.Equal(0, level.bombsSafeCount);
        Assert.False(caseChecklvl11.Casebombsucess);
        Assert.True(level.bc.enabled && level.washingbc.enabled && case_touch11.instance.enabled);
        // After a retry the first bomb drops within 0.1 seconds and the second comes 12 seconds
        // later, between 12.1 and 12.2 seconds.
        Host.Run(0.1f);
        Assert.Single(Bombs());
        Host.Run(10);
        Assert.Single(Bombs());
        Host.Run(2.1f);
        Assert.Equal(2, Bombs().Length);
    }

    [Fact]
    public void PauseHintsRewardsAndLoadingWorkAsInLevel1()
    {
        ThreeBM1 level = MakeLevel();
        Host.Run(2);
        level.Pause();
        Assert.Equal(0, Time.timeScale);
        level.Unpause();
        Host.Run(3.1f);
        Assert.Equal(1, Time.timeScale);

        level.showHINTMenu();
        // IncreaseTime raises delay from 20 to 23 and shows the timer panel.
        level.IncreaseTime();
        Host.Run(3.1f);
        Assert.Equal(23, level.delay);
        Assert.True(level.timerIncreasedPanel.activeSelf);
        level.CloseTimerSucess();
        level.showBluePrint();
        Host.Run(3.1f);
        Assert.True(level.showBluePrintIMG.activeSelf);
        level.CloseBP();
        Host.Run(3.1f);
        Assert.Equal(1, Time.timeScale);
        Assert.False(level.touchDisabler.activeSelf);

        // Scene 12 is registered with an empty setup so NextLevel has a scene to load; it is
        // active within 5.2 seconds.
        Host.RegisterScene(12, () => { });
        level.LeveltoLoad = 12;
        level.NextLevel();
        Host.Run(5.2f);
        Assert.Equal(12, SceneManager.GetActiveScene().buildIndex);
    }
}
