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
        }
    }

    protected static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }

    protected static BGSound Sound { get { return Find<BGSound>("forSound"); } }

    protected static string LastAd { get { return Ad.Shown.LastOrDefault(); } }
}
