/*
 * Tests one level's play: placement and control scheme, the countdown, gear, horn and indicator
 * buttons, passengers boarding and leaving for fares, checkpoints, and crashes that charge the
 * player or fail the level. Each test starts a level, then scripts clicks, drives to named objects
 * and waits through Do, and checks panels, textures, sounds, tags and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelPlayTests : World
{
    [Fact]
    public void ALevelPlacesTheBusShowsTheSchemeStartsTheTimerAndTheFirstInstructionOnce()
    {
        ToLevelScreen();
        // The controller choice is stored before the level opens, and 2 is expected to show the
        // arrow buttons and hide the steering wheel.
        PlayerPrefs.SetInt("Controller", 2);
        Do("click Level1");
        Assert.Equal(Play.BusPos[0], Bus.transform.position);
        Assert.True(Play.PlayAreaMenu.enabled && !Play.SelectLevel.enabled);
        Assert.True(Play.LeftArrow.enabled && Play.RightArrow.enabled && !Play.Steering.enabled);
        Assert.Equal("banner hidden", LastAd);
        Assert.True(Play.InstructionAlert.enabled && Play.Instructions[5].activeSelf);
        Do("click ContinueClick", "wait 2.01");
        Assert.False(Play.InstructionAlert.enabled);
        Assert.Equal("01:28", Play.Timer.text);
        // After a restart the instruction alert stays hidden, so it shows only once.
        Do("click RestartClick", "wait 0.02");
        Assert.False(Play.InstructionAlert.enabled);
    }

    [Fact]
    public void TheTimerRunningOutFailsTheLevel()
    {
        StartLevel(1);
        // With 2 s left the level has not failed after 1.01 s but has after one more second, and
        // the clock is expected to stay at 0 afterwards.
        Play.TimeS = 2;
        Do("wait 1.01");
        Assert.False(Play.LevelFailed.enabled);
        Do("wait 1");
        Assert.True(Play.LevelFailed.enabled);
        Assert.Equal("interstitial shown", LastAd);
        Assert.False(Sound.PlayAreaBG.isPlaying);
        Do("wait 3");
        Assert.Equal(0, Play.TimeS);
    }

    [Fact]
    public void GearHornAndIndicators()
    {
        StartLevel(1);
        var car = Bus.GetComponent<RCC_CarControllerV3>();
        Assert.True(car.NGear && car.semiAutomaticGear);
        // Four clicks step through gear 0, neutral, reverse (-1) and neutral again.
        Do("click GearClick");
        Assert.Equal((false, 0), (car.NGear, car.currentGear));
        Do("click GearClick");
        Assert.True(car.NGear);
        Do("click GearClick");
        Assert.Equal((false, -1), (car.NGear, car.currentGear));
        Do("click GearClick");
        Assert.True(car.NGear);
        Do("click HornDown");
        Assert.True(Sound.Horn.isPlaying);
        Assert.Same(Play.HornT[1], Play.HornImg.texture);
        Do("click HornUp");
        Assert.False(Sound.Horn.isPlaying);
        Assert.Same(Play.HornT[0], Play.HornImg.texture);
        Do("click LeftLightClick");
        Assert.Same(Play.LeftLightT[1], Play.LeftLightImg.texture);
        // Turning the right indicator on turns the left one off; a second click turns the right
        // one off.
        Do("click RightLightClick");
        Assert.Equal((Play.LeftLightT[0], Play.RightLightT[1]), (Play.LeftLightImg.texture, Play.RightLightImg.texture));
        Do("click RightLightClick");
        Assert.Same(Play.RightLightT[0], Play.RightLightImg.texture);
    }

    [Fact]
    public void PassengersGetOnPayingAndTheDoorMovesOnOnceAllAreIn()
    {
        StartLevel(1);
        // Before the bus reaches a stop the door button is hidden, and Execute returns this text
        // instead of calling DoorClick.
        Assert.Equal("DoorImg is hidden: DoorClick is not called\n", Game.Execute("click DoorClick"));
        Assert.True(Play.Acceleration.enabled);
        Do("drive TakePassenger");
        Assert.True(Play.DoorImg.enabled && Play.Take);
        int waiting = GameObject.FindGameObjectsWithTag("Pass_Char").Length;
        Assert.InRange(waiting, 1, 5);
        Do("click DoorClick");
        Assert.True(Bus.GetComponentInChildren<Animation>().IsPlaying("Door_Open"));
        // A second click 1.5 s after opening leaves the pickup stop in place; after a third click
        // and 9 s every waiting passenger is gone.
        Do("wait 1.5", "click DoorClick");
        Assert.True(GameObject.Find("TakePassenger").activeSelf);
        Do("click DoorClick", "wait 9");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Pass_Char"));
        // Each boarding passenger pays 10 dollars and 1 happiness point, so 3 waiting give (30,
        // 3).
        Assert.Equal((10 * waiting, waiting), (Pref("DollarReward"), Pref("HappyReward")));
        Do("click DoorClick");
        Assert.Null(GameObject.Find("TakePassenger"));
        Assert.True(GameObject.Find("CheckPoint").activeSelf);
        Assert.True(Bus.GetComponentInChildren<Animation>().IsPlaying("Door_Close"));
    }

    [Fact]
    public void ACheckPointMovesOnAndPassengersGetOffAtTheDropStop()
    {
        StartLevel(1);
        Do("drive TakePassenger", "click DoorClick", "wait 9", "click DoorClick");
        PlayerPrefs.SetInt("DollarReward", 0);
        Do("drive CheckPoint");
        Assert.True(Sound.CP.isPlaying);
        Assert.True(GameObject.Find("DropPassenger").activeSelf);
        Do("drive DropPassenger", "click DoorClick", "wait 0.02");
        Assert.True(Play.Drop);
        Assert.Equal(10, Pref("DollarReward"));
        Assert.NotNull(GameObject.FindGameObjectWithTag("Pass_Char"));
        Do("wait 8");
        // One 10-dollar fare per passenger leaving gives the count of those who got off.
        int off = Pref("DollarReward") / 10;
        Assert.InRange(off, 1, 5);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Pass_Char"));
        Assert.True(new[] { "1P", "2P", "3P" }.Count(t => GameObject.FindGameObjectWithTag(t) != null) < 3);
    }

    [Fact]
    public void TheFirstCrashOnlyTeachesLaterOnesCostFiveAndSadden()
    {
        StartLevel(1);
        // I3 at 0 makes the first crash show Instructions[3] without a charge; the crash into
        // AI_Car then costs 5.
        PlayerPrefs.SetInt("I3", 0);
        Do("drive Damage");
        Assert.True(Play.Instructions[3].activeSelf);
        Assert.Equal(0, Pref("DollarReward"));
        Do("click ContinueClick", "drive TakePassenger", "drive AI_Car");
        Assert.Equal(-5, Pref("DollarReward"));
        Assert.NotNull(GameObject.Find("Collide"));
        Sad sad = GameObject.Find("Sad").GetComponent<Sad>();
        Do("wait 0.5");
        // Two active objects named Sad are expected after 0.5 s, and the one found earlier is
        // parented to the bus.
        Assert.Equal(2, Engine.ActiveObjects.Count(o => o.name == "Sad"));
        Assert.Same(Bus.transform, sad.transform.parent);
        Assert.False(Play.LevelFailed.enabled);
    }

    [Fact]
    public void ACrashThatEmptiesTheShownCoinsOrWaterFailsTheLevel()
    {
        StartLevel(1);
        // With TotalRewards 0 and 10 dollars, the Damage crash leaves the level going and the
        // AI_Car crash fails it; with 200, the Water crash fails it and empties DollarReward.
        PlayerPrefs.SetInt("TotalRewards", 0);
        PlayerPrefs.SetInt("DollarReward", 10);
        Do("drive Damage");
        Assert.False(Play.LevelFailed.enabled);
        Do("drive AI_Car");
        Assert.True(Play.LevelFailed.enabled);
        Assert.Equal("interstitial shown", LastAd);
        Do("click RestartClick", "wait 0.02");
        Assert.False(Play.LevelFailed.enabled);
        PlayerPrefs.SetInt("TotalRewards", 200);
        Do("drive Water");
        Assert.True(Play.LevelFailed.enabled);
        Assert.Equal(0, Pref("DollarReward"));
        Assert.False(Sound.PlayAreaBG.isPlaying);
        int time = Play.TimeS;
        // The timer no longer counts down once the level has failed.
        Do("wait 2");
        Assert.Equal(time, Play.TimeS);
    }
}
