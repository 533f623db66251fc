/*
 * Tests the bus shop, which the constructor opens before each test with Play and a 0.1 second
 * wait. The tests cover cycling the three buses, unlocking with coins, the Lestgo route through
 * Loading to PlayArea, going back, and the timed free-coin reward.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : World
{
    public ShopTests() { Do("click Play", "wait 0.1"); }

    static ChooseBus Shop { get { return Find<ChooseBus>("ChooseBusUI"); } }

    [Fact]
    public void NextAndPreviousCycleTheBusesAndShowThePriceOfALockedOne()
    {
        Do("click next");
        Assert.True(Shop.car[1].activeSelf && !Shop.car[0].activeSelf);
        Assert.Equal(1, Pref("UserBus"));
        Assert.True(Shop.LockAlert.enabled);
        // Bus 1 shows a price of 250 and bus 2 a price of 500 while LockAlert is up.
        Assert.Equal("250", Shop.BuyMoney.text);
        Do("click next");
        Assert.Equal((2, "500"), (Pref("UserBus"), Shop.BuyMoney.text));
        Do("click next");
        // A third next wraps to bus 0, which is unlocked, so LockAlert is off.
        Assert.True(Shop.car[0].activeSelf);
        Assert.False(Shop.LockAlert.enabled);
        Do("click Previous");
        Assert.True(Shop.car[2].activeSelf && Shop.LockAlert.enabled);
        Assert.Equal((2, "500"), (Pref("UserBus"), Shop.BuyMoney.text));
    }

    [Fact]
    public void UnlockingTakesMoreCoinsThanThePrice()
    {
        Do("click next", "click LockClick");
        // 200 coins fail, and exactly 250 still fails. 251 unlocks and leaves 1, so the coins must
        // exceed the price, and the price is deducted.
        Assert.Equal((0, 200), (Pref("UnlockBus_2"), Pref("TotalRewards")));
        PlayerPrefs.SetInt("TotalRewards", 250);
        Do("click LockClick");
        Assert.Equal(0, Pref("UnlockBus_2"));
        PlayerPrefs.SetInt("TotalRewards", 251);
        Do("click LockClick");
        Assert.Equal((1, 1), (Pref("UnlockBus_2"), Pref("TotalRewards")));
        Assert.False(Shop.LockAlert.enabled);
        Do("click next", "click Previous");
        Assert.False(Shop.LockAlert.enabled);
        // The coin label shows the new total only after a frame.
        Do("wait 0.02");
        Assert.Equal("1", Shop.TotalReward.text);
    }

    [Fact]
    public void LetsGoIsBlockedWhileLockedElseOpensTheLevelScreenThroughLoading()
    {
        Do("click next", "click Lestgo", "wait 0.1");
        // On locked bus 1, Lestgo leaves the scene and SelectLevel unchanged. Back on bus 0, it
        // sets SelectLevel to 1 and opens Loading within a frame.
        Assert.Equal(("ChooseBus", 0), (Engine.Scene, Pref("SelectLevel")));
        Do("click Previous", "click Lestgo", "wait 0.02");
        Assert.Equal(("Loading", 1), (Engine.Scene, Pref("SelectLevel")));
        Assert.Equal(0, Pref("UserBus"));
    }

    [Fact]
    public void BackReturnsToTheMenu()
    {
        Do("click BackScene", "wait 0.02");
        Assert.Equal("Splash", Engine.Scene);
    }

    [Fact]
    public void FreeCoinsComeOncePerFiveSecondsFromTheRewardedVideo()
    {
        Do("click FreeCoinClick");
        Assert.Equal("rewarded video shown", LastAd);
        // The video adds 100 coins to the starting 200, and FreeCoin reads 0.
        Assert.Equal((300, 0), (Pref("TotalRewards"), Pref("FreeCoin")));
        // A direct Show_R call adds no coins.
        Find<GoogleMobileAdsDemoScript>("Add").Show_R();
        Assert.Equal(300, Pref("TotalRewards"));
        Do("wait 4.9");
        // At 4.9 seconds the button still refuses, so Game.Execute is used instead of Do. After
        // 5.1 seconds a click adds another 100.
        Assert.Equal("FreeCoin is not interactable: FreeCoinClick is not called\n", Game.Execute("click FreeCoinClick"));
        Assert.Equal(300, Pref("TotalRewards"));
        Do("wait 0.2", "click FreeCoinClick");
        Assert.Equal(400, Pref("TotalRewards"));
    }

    [Fact]
    public void TheLoadingBarFillsOverTenSecondsThenTheLevelScreenOpens()
    {
        Do("click Lestgo", "wait 5.02");
        Assert.Equal("Loading", Engine.Scene);
        // About halfway through, the fill is near 0.5. At 10.12 seconds in total, PlayArea is
        // loaded with level selection shown and the play menu hidden.
        Assert.InRange(Find<Image>("LevelSCR").fillAmount, 0.45f, 0.55f);
        Do("wait 5.1");
        Assert.Equal("PlayArea", Engine.Scene);
        Assert.True(Find<PlayArea>("MainCamera").SelectLevel.enabled);
        Assert.False(Find<PlayArea>("MainCamera").PlayAreaMenu.enabled);
    }
}
