using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from a fresh world, booted into Splash as the example does.</summary>
public abstract class World
{
    protected World()
    {
        Ad.Shown.Clear();
        Game.Boot();
        UnityEngine.Random.InitState(1);
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            string said = Game.Execute(line);
            Assert.DoesNotContain("no active", said);
            Assert.DoesNotContain("nothing active", said);
            Assert.DoesNotContain("not called", said);
        }
    }

    protected static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static PlayArea Play { get { return Find<PlayArea>("MainCamera"); } }

    protected static GameObject Bus { get { return Find<CarCamera>("MainCamera").UserBus[Pref("UserBus")]; } }

    /// <summary>From the menu through the bus shop and the loading bar to the level screen.</summary>
    protected static void ToLevelScreen() { Do("click Play", "wait 0.1", "click Lestgo", "wait 10.2"); }

    /// <summary>Plays a level as a player who has seen every instruction.</summary>
    protected static void StartLevel(int level)
    {
        for (int i = 0; i <= 5; i++)
        {
            PlayerPrefs.SetInt("I" + i, 123);
        }
        ToLevelScreen();
        PlayerPrefs.SetInt("unlockLevel", level);
        Do("click Level" + level);
    }

    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }

    protected static BGSound Sound { get { return Find<BGSound>("forSound"); } }

    protected static string LastAd { get { return Ad.Shown.LastOrDefault(); } }
}
