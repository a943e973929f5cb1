/*
 * Checks the first state after StartGame: the home panel at level 1, a balance of 0, the hero
 * present, the start-up call as the first analytics call, and quality moved from the preset 3 to
 * 2.
 */
using Umeng;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void TheSceneStartsOnTheHomeScreenWithTheLevelBehindIt()
    {
        QualitySettings.SetQualityLevel(3);
        SystemInfo.processorCount = 4;
        SystemInfo.systemMemorySize = 4096;
        StartGame();

        var screen = Show();
        Assert.Contains("HomePanel(Clone)/level_text: 第1关", screen);
        Assert.Contains("sumMoneny_text: 0", screen);
        Assert.Contains("好人 (好人)", screen);
        Assert.Contains("StartWithAppKeyAndChannelId", Analytics.Calls[0]);
        Assert.Equal(2, QualitySettings.GetQualityLevel()); // four cores and 4 GB: a mid device
    }
}
