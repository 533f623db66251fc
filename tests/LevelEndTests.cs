/*
 * Checks the end of level 1 (completion screen, saved progress, best reward and stars), then the
 * star bounds, the cap at level 30, and pause, restart, level select and home. Each test scripts
 * clicks, drives and waits through Do and reads PlayerPrefs through Pref.
 */
using UnityEngine;
using Xunit;

public class LevelEndTests : World
{
    static void PlayThrough()
    {
        // Plays level 1 from start to end: each passenger stop takes a door click, a wait and a
        // second click, with the checkpoint between them.
        Do("drive TakePassenger", "click DoorClick", "wait 9", "click DoorClick", "drive CheckPoint",
           "drive DropPassenger", "click DoorClick", "wait 6", "click DoorClick");
    }

    [Fact]
    public void TheLastPointCompletesTheLevelWithStarsRewardAndTheNextLevel()
    {
        StartLevel(1);
        // The stored reward of 5 is expected to give way to the one just earned; the replay below
        // starts from 999 and expects it kept.
        PlayerPrefs.SetInt("Reward1", 5);
        PlayThrough();
        int earned = Pref("DollarReward");
        Assert.True(Play.LevelCompleted.enabled);
        Assert.Equal(("interstitial shown", 2, 2), (LastAd, Pref("unlockLevel"), Pref("ParkingPlace")));
        Assert.Equal((earned, 3), (Pref("Reward1"), Pref("StarScore1")));
        CarCamera camera = Play.GetComponent<CarCamera>();
        Assert.Equal((8f, 0.02f), (camera.height, camera.speed));
        Do("wait 0.7");
        Assert.Equal(earned.ToString(), Play.GetComponent<GameOver>().Reward.text);
        Do("wait 3.5");
        Assert.Equal("star3", Play.GetComponent<GameOver>().stars.texture.name);
        Assert.False(camera.enabled);
        Assert.Equal(0, Time.timeScale);
        Do("click RetryClick", "wait 0.02");
        Assert.Equal(1, Pref("ParkingPlace"));
        Assert.True(Play.PlayAreaMenu.enabled);
        Assert.Equal(2, Pref("unlockLevel"));
        PlayerPrefs.SetInt("Reward1", 999);
        PlayThrough();
        Assert.Equal((999, 2), (Pref("Reward1"), Pref("unlockLevel")));
    }

    [Fact]
    public void StarsFollowTheTimeLeft()
    {
        StartLevel(1);
        int full = Play.TimeForLevelCompletion[0] + 75;
        // With full = 200, for instance, 100 gives three stars, 150 two and 151 one, since the
        // bounds are built from integer halves and quarters.
        foreach ((int left, int stars) in new[] { (full / 2, 3), (full / 2 + full / 4, 2), (full / 2 + full / 4 + 1, 1) })
        {
            Play.TimeS = left;
            Play.GetComponent<GameOver>().gameover();
            Assert.Equal(stars, Pref("Stars"));
        }
        // The best star count is kept after the two worse runs.
        Assert.Equal(3, Pref("StarScore1"));
    }

    [Fact]
    public void LevelThirtyIsTheLast()
    {
        StartLevel(30);
        Play.levelUpValueSet();
        Assert.Equal((30, 30), (Pref("ParkingPlace"), Pref("unlockLevel")));
        Do("click RetryClick", "wait 0.02");
        Assert.Equal(30, Pref("ParkingPlace"));
        Assert.True(GameObject.Find("Level30").activeSelf);
    }

    [Fact]
    public void PauseResumeAndTheWaysOut()
    {
        StartLevel(2);
        Do("click HornDown", "click PauseClick");
        Assert.True(Play.Pause.enabled);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Sound.Horn.isPlaying);
        Do("click ResumeClick");
        Assert.False(Play.Pause.enabled);
        Assert.Equal(1, Time.timeScale);
        Do("click RestartClick", "wait 0.02");
        // IndexOfCheckPoints + 2 == 2 means the restart put the checkpoint index back to 0.
        Assert.Equal((2, 2), (Pref("ParkingPlace"), Play.IndexOfCheckPoints + 2));
        Assert.True(GameObject.Find("Level2").activeSelf);
        Do("click SelectLevelClick", "wait 0.02");
        Assert.True(Play.SelectLevel.enabled);
        Do("click Level2", "click HomeClick", "wait 0.02");
        Assert.Equal(("Splash", "interstitial shown"), (Engine.Scene, LastAd));
        Assert.True(Sound.BG.isPlaying);
    }
}
