/*
 * Exercises the Splash menu on a freshly booted game. It covers first-launch defaults, the music
 * and effects toggles kept in PlayerPrefs, the four control schemes, the settings panels, the
 * external links, Exit and Play. Menu is looked up again on each access, so after a scene round
 * trip it refers to the object in the current scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : World
{
    static Splash Menu { get { return Find<Splash>("Menu"); } }

    [Fact]
    public void FirstLaunchGivesCoinsSavesMusicOnAndShowsTheBanner()
    {
        Assert.Equal(200, Pref("TotalRewards"));
        Assert.Equal(0, Pref("sound1"));
        Assert.Equal(0, Pref("soundImage"));
        Assert.True(Sound.BG.isPlaying);
        Assert.True(Menu.music_on.enabled && Menu.sound_on.enabled && Menu.Controllers[0].enabled);
        Assert.False(Menu.music_off.enabled || Menu.sound_off.enabled);
        // No ad is recorded at boot; the banner appears only after time has passed.
        Assert.Null(LastAd);
        Do("wait 0.1");
        Assert.Equal("banner shown", LastAd);
    }

    [Fact]
    public void ALaterStartKeepsTheSettingsAndTheCoins()
    {
        // Turns music and effects off and picks the joystick. The test then leaves for ChooseBus
        // and comes back, so Splash starts again with the saved prefs.
        Do("click musicOnOff", "click musicOnOff1", "click JoystickClick");
        PlayerPrefs.SetInt("TotalRewards", 120);
        Do("click Play", "wait 0.1", "click BackScene", "wait 0.1");
        Assert.Equal("Splash", Engine.Scene);
        // After the return there must be exactly one forSound object and one Add object among the
        // active objects.
        Assert.Single(Engine.ActiveObjects, o => o.name == "forSound");
        Assert.Single(Engine.ActiveObjects, o => o.name == "Add");
        Assert.Equal(120, Pref("TotalRewards"));
        Assert.False(Sound.BG.isPlaying);
        Assert.True(Menu.music_off.enabled && Menu.sound_off.enabled);
        Assert.False(Menu.music_on.enabled || Menu.sound_on.enabled);
        // JoystickClick stores scheme 3, so only the fourth controller icon stays lit.
        Assert.Equal(new[] { false, false, false, true }, Menu.Controllers.Select(c => c.enabled));
    }

    [Fact]
    public void MusicToggleStopsAndRestartsTheMusicAndKeepsIt()
    {
        Do("click musicOnOff");
        // Both prefs flip together: 1 means off and 0 means on.
        Assert.Equal((1, 1), (Pref("sound1"), Pref("soundImage")));
        Assert.False(Sound.BG.isPlaying);
        Assert.True(Menu.music_off.enabled && !Menu.music_on.enabled && !Menu.music_mid.enabled);
        Do("click musicOnOff");
        Assert.Equal((0, 0), (Pref("sound1"), Pref("soundImage")));
        Assert.True(Sound.BG.isPlaying);
        Assert.True(Menu.music_on.enabled && !Menu.music_off.enabled);
    }

    [Fact]
    public void EffectsToggleMutesTheClicks()
    {
        Do("click musicOnOff1");
        Assert.Equal((1, 1), (Pref("sound2"), Pref("soundImage1")));
        Assert.True(Menu.sound_off.enabled && !Menu.sound_on.enabled && !Menu.sound_mid.enabled);
        // BT is stopped first, so isPlaying afterwards shows only what the next click did.
        Sound.BT.Stop();
        Do("click SoundClick");
        Assert.False(Sound.BT.isPlaying);
        Do("click musicOnOff1");
        Assert.Equal((0, 0), (Pref("sound2"), Pref("soundImage1")));
        Assert.True(Menu.sound_on.enabled);
        Do("click SoundClose");
        Assert.True(Sound.BT.isPlaying);
    }

    [Fact]
    public void EachControlSchemeIsKeptAndShowsItsIconAlone()
    {
        string[] clicks = { "SteeringClick", "TiltClick", "ButtonClick", "JoystickClick" };
        // An index into clicks equals the scheme number it stores. The order ends on 0, the
        // first-launch value, and each step checks that only the icon at the stored index is
        // enabled.
        foreach (int scheme in new[] { 3, 1, 2, 0 })
        {
            Do("click " + clicks[scheme]);
            Assert.Equal(scheme, Pref("Controller"));
            Assert.Equal(Enumerable.Range(0, 4).Select(i => i == scheme), Menu.Controllers.Select(c => c.enabled));
        }
    }

    [Fact]
    public void PanelsOpenAndClose()
    {
        Do("click SettingClick");
        // SettingT[1] is the texture shown while the panel is open, and SettingT[0] while it is
        // closed.
        Assert.Same(Menu.SettingT[1], Menu.SettingImg.texture);
        Assert.True(Menu.SettingAnim.IsPlaying("Setting_Open"));
        Do("click SettingClick");
        Assert.Same(Menu.SettingT[0], Menu.SettingImg.texture);
        Assert.True(Menu.SettingAnim.IsPlaying("Setting_Close"));
        Do("click SoundClick");
        Assert.True(Menu.Sound.enabled);
        Do("click SoundClose", "click ControllerClick");
        Assert.False(Menu.Sound.enabled);
        Assert.True(Menu.Controller.enabled);
        Do("click CloseControllerClick");
        Assert.False(Menu.Controller.enabled);
    }

    [Fact]
    public void LinksOpenTheirAddressesAndExitQuits()
    {
        Do("click MoreGame", "click RateUS", "click PrivacyPolicyClick");
        // Distinct requires three different addresses that share one prefix.
        Assert.Equal(3, Engine.OpenedURLs.Distinct().Count(u => u.StartsWith("http://games.example/")));
        Assert.False(Engine.QuitRequested);
        Do("click Exit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void PlayOpensTheBusShopAtTheNextFrame()
    {
        Do("click Play");
        Assert.Equal("Splash", Engine.Scene);
        // The scene change is deferred. Right after the click the scene is still Splash, and one
        // 0.02 second wait loads ChooseBus with Bus1 active.
        Do("wait 0.02");
        Assert.Equal("ChooseBus", Engine.Scene);
        Assert.True(GameObject.Find("Bus1").activeSelf);
    }
}
