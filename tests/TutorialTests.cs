/*
 * Tests gameManagerTUT layered on the level-1 scene: when its tutorial panel appears, time
 * stopping while it is shown, switching between panels, and the watermelon bomb choice hiding the
 * level timer.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
    static gameManagerTUT MakeTutorial()
    {
        level2 level = Scenes.MakeLevel1();
        // The 99 set here reads 20 once the tutorial manager is spawned, so the tutorial overrides
        // level2's delay.
        level.delay = 99;
        return Host.Spawn<gameManagerTUT>("gameManagerTUT", g => g.welcometut.SetActive(true));
    }

    [Fact]
    public void TutorialShowsTwoSecondsInWithTimeStoppedAndUnpauseResumes()
    {
        gameManagerTUT tut = MakeTutorial();
        Assert.Equal(20, level2.instance.delay);
        Host.Run(1.9f);
        Assert.False(tut.showTut.activeSelf);
        Host.Run(0.2f);
        Assert.True(tut.showTut.activeSelf);
        // While the tutorial is shown, time is frozen and the pause and hint buttons cannot be
        // used.
        Assert.Equal(0, Time.timeScale);
        Assert.False(tut.pauseB.interactable || tut.hintB.interactable);

        tut.showRikastut();
        Assert.False(tut.welcometut.activeSelf);
        Assert.True(tut.showRikasTut.activeSelf);

        tut.Unpause();
        Assert.Equal(1, Time.timeScale);
        Assert.False(tut.showTut.activeSelf);
        Assert.True(tut.chairText.activeSelf);
        Assert.True(tut.pauseB.interactable && tut.hintB.interactable);
        // The chair hint stays up for about two seconds after Unpause.
        Host.Run(2.1f);
        Assert.False(tut.chairText.activeSelf);
    }

    [Fact]
    public void WatermelonBombHidesTheTimer()
    {
        PlayerPrefs.SetInt("WatermelonBombselected", 1);
        MakeTutorial();
        Assert.False(level2.instance.timert.activeSelf);
    }
}
