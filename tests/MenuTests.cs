using UnityEngine;
using Xunit;

public class MenuTests : World
{
    [Fact]
    public void FirstLaunchGivesCoinsSavesMusicOnAndShowsTheBanner()
    {
        Assert.Equal(200, Pref("TotalRewards"));
        Assert.Equal(0, Pref("sound1"));
        Assert.Equal(0, Pref("soundImage"));
        Assert.True(Sound.BG.isPlaying);
        Assert.True(Find<UnityEngine.UI.RawImage>("music_on").enabled);
        Assert.Null(LastAd);
        Do("wait 0.1");
        Assert.Equal("banner shown", LastAd);
    }
}
