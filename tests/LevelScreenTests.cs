/*
 * Checks the level-selection screen. Each test first reaches it through ToLevelScreen or
 * StartLevel from the World base, which boots a fresh game and drives it with text commands. Where
 * a test seeds PlayerPrefs, it reopens the screen so the new values are read. The asserts cover
 * locks, rewards, stars, paging, the Back route and the banner ad record.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelScreenTests : World
{
    [Fact]
    public void TheFirstVisitUnlocksLevelOneAlone()
    {
        ToLevelScreen();
        Assert.Equal(1, Pref("unlockLevel"));
        Assert.False(Play.LockImg[0].enabled);
        Assert.True(Play.LockImg.Skip(1).All(l => l.enabled));
        Assert.False(Play.Left.interactable);
    }

    [Fact]
    public void LocksBestRewardsAndStarsShowPerLevel()
    {
        ToLevelScreen();
        PlayerPrefs.SetInt("unlockLevel", 3);
        PlayerPrefs.SetInt("Reward1", 40);
        PlayerPrefs.SetInt("StarScore1", 3);
        PlayerPrefs.SetInt("Reward2", 20);
        PlayerPrefs.SetInt("StarScore2", 1);
        // The prefs are written after the screen is already open, so reopening it and waiting a
        // frame makes it read them again. With unlockLevel 3, the first three locks turn off and
        // the fourth stays on.
        Do("click SelectLevelClick", "wait 0.02");
        Assert.Equal(new[] { false, false, false, true }, Play.LockImg.Take(4).Select(l => l.enabled));
        Assert.Equal(new[] { "40", "20", "0" }, Play.Reward.Take(3).Select(r => r.text));
        // Level 3 has no saved prefs, so its reward shows 0 and its star texture is stars0.
        Assert.Equal(new[] { "stars3", "stars1", "stars0" }, Play.StarImg.Take(3).Select(s => s.texture.name));
        Assert.Equal("banner shown", LastAd);
    }

    [Fact]
    public void ALockedLevelDoesNothing()
    {
        ToLevelScreen();
        Do("click Level2");
        Assert.Equal(0, Pref("ParkingPlace"));
        Assert.True(Play.SelectLevel.enabled);
        Assert.False(Play.PlayAreaMenu.enabled);
    }

    [Fact]
    public void NextAndPreviousPageThePanel()
    {
        ToLevelScreen();
        // Game.Execute is called directly because Do would fail on a reply containing "not
        // called". On the first page, Left refuses the click.
        Assert.Equal("Left is not interactable: Previous is not called\n", Game.Execute("click Previous"));
        Do("click Next");
        Assert.True(Play.Panel.IsPlaying("Panel_Left"));
        Assert.True(Play.Left.interactable);
        Do("click Previous");
        Assert.True(Play.Panel.IsPlaying("Panel_Right1"));
        Assert.False(Play.Left.interactable);
    }

    [Fact]
    public void BackReturnsToTheBusShopWithTheBanner()
    {
        ToLevelScreen();
        Do("click SelectLevelBackClick", "wait 0.02");
        Assert.Equal("ChooseBus", Engine.Scene);
        Assert.Equal("banner shown", LastAd);
        Assert.NotNull(GameObject.Find("forSound").GetComponent<AudioListener>());
    }

    [Fact]
    public void LevelsTwentyOneToThirtyPlayTheirOwnLevel()
    {
        StartLevel(21);
        foreach (int level in new[] { 21, 30 })
        {
            // unlockLevel is set again on each pass before the screen is reopened, so both level
            // 21 and level 30 can be clicked.
            PlayerPrefs.SetInt("unlockLevel", 30);
            Do("click SelectLevelClick", "wait 0.02", "click Level" + level);
            Assert.Equal(level, Pref("ParkingPlace"));
            Assert.True(GameObject.Find("Level" + level).activeSelf);
            // The object for the level ten below must be absent.
            Assert.Null(GameObject.Find("Level" + (level - 10)));
            Assert.Equal(Play.BusPos[level - 1], Bus.transform.position);
            Assert.Equal(Play.TimeForLevelCompletion[level - 1], Play.TimeS);
        }
    }
}
