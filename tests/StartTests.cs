using Umeng;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void TheSceneStartsOnTheHomeScreenWithTheLevelBehindIt()
    {
        QualitySettings.SetQualityLevel(3);
        StartGame();

        var screen = Show();
        Assert.Contains("HomePanel(Clone)/level_text: 第1关", screen);
        Assert.Contains("sumMoneny_text: 0", screen);
        Assert.Contains("好人 (好人)", screen);
        Assert.Contains("StartWithAppKeyAndChannelId", Analytics.Calls[0]);
        Assert.Equal(0, QualitySettings.GetQualityLevel()); // two cores here: a low device
    }
}
