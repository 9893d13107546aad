using System.Globalization;
using appnext;
using UnityEngine;
using Xunit;
using static Scenes;

// The engine stand-in keeps static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a fresh install and plays the example's scenes.</summary>
public abstract class Game
{
    protected Game()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Interstitial.shown.Clear();
        GoogleAnalytics.Client.hits.Clear();
        CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
    }

    protected static void Open(string scene)
    {
        Scenes.Open(scene);
        Engine.Run(Time.deltaTime);
    }

    protected static levelControl Level(int theme, int level)
    {
        PlayerPrefs.SetInt("ATM", theme);
        PlayerPrefs.SetInt("ALV", level);
        Open("T" + theme + "_L" + level.ToString("00"));
        return Find<levelControl>("LevelManager");
    }

    protected static void Click(string name) => GameObject.Find(name).SendMessage("OnClick");

    protected static void Hit(string name, string by = "car") =>
        GameObject.Find(name).SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find(by) });
}
