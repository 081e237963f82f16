/*
 * Checks the ad flow of the game's ads singleton. A rewarded video is loaded once the menu scene
 * has been built. Showing it grants 2 rikas, reloads the video and holds time near zero for about
 * one real second. The reward is withheld while either level2 flag, blueprint or extra time, is
 * set. An interstitial is shown on every fifth counted retry unless "removeads" is saved. The
 * tests drive frames through Host and count the lines that the Advertisement stub prints.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AdsTests : GameTest
{
    [Fact]
    public void RewardedVideoLoadsAtStartRewardsFreezesOneRealSecondAndReloads()
    {
        Scenes.Register();
        SceneManager.LoadScene(Scenes.Menu);
        Host.Step();
        SceneManager.LoadScene(Scenes.Menu); // the first copy of ads goes with the scene
        Host.Step();
        // IsLoaded is checked only after the second load, so it concerns the ads object that
        // remains once the first scene has been cleared.
        Assert.True(RewardBasedVideoAd.Instance.IsLoaded());

        ads.instance.ShowRewardBasedVideo();
        Assert.Equal(2, rotateCollectible.rikasCollected);
        Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
        // The time scale is small but not zero. Running 0.95 s leaves it frozen, and another 0.1 s
        // lifts it, so the freeze ends between 0.95 and 1.05 real seconds.
        Assert.InRange(Time.timeScale, 0.000001f, 0.0001f);
        Host.Run(0.95f);
        Assert.False(ads.instance.RAdWatched);
        Assert.True(Time.timeScale < 0.001f);
        Host.Run(0.1f);
        Assert.True(ads.instance.RAdWatched);
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData(null, 2)]
    [InlineData(typeof(level2), 0)]
    public void RewardAdds2RikasUnlessForABlueprintOrExtraTime(Type level, int added)
    {
        Scenes.MakeMenu();
        Host.Step();
        foreach (string flag in new[] { "bPrintClicked", "timeIncreaseClicked" })
        {
            // When level is null, no flag is set and the reward is the plain 2. With level2, each
            // flag is set alone and cleared afterwards, and either one on its own blocks the whole
            // reward.
            level?.GetField(flag).SetValue(null, true);
            int before = rotateCollectible.rikasCollected;
            ads.instance.ShowRewardBasedVideo();
            Assert.Equal(before + added, rotateCollectible.rikasCollected);
            level?.GetField(flag).SetValue(null, false);
        }
    }

    [Theory]
    [InlineData(0, 2)]
    [InlineData(1, 0)]
    public void InterstitialShowsOnEveryFifthCountedRetryUnlessAdsRemoved(int removeads, int shown)
    {
        PlayerPrefs.SetInt("removeads", removeads);
        Scenes.Register();
        Scenes.MakeMenu();
        Host.Step();
        SceneManager.LoadScene(Scenes.Level1);
        Host.Step();
        Assert.True(Ads_Punish.instance.gameObject.activeInHierarchy);
        level2 level = level2.instance;

        // The Advertisement stub reports each show through Debug.Log, and the output is captured
        // here so the shows can be counted. The finally block restores the console even when an
        // assertion throws.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            for (int retry = 1; retry <= 10; retry++)
            {
                level.Retry();
                Host.Run(0.1f);
                // Nothing has been shown after four retries, so the first ad comes on the fifth.
                // Ten retries therefore give 2 ads, or 0 when "removeads" is 1.
                if (retry == 4) Assert.DoesNotContain("Advertisement shown", output.ToString());
            }
        }
        finally { Console.SetOut(console); }
        Assert.Equal(shown, Regex.Matches(output.ToString(), "Advertisement shown: video").Count);
    }
}
