using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts every test from a fresh engine, empty PlayerPrefs and the host's level list.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Top.PuaseGame = false;
        Top.MusicOpen = Top.SoundOpen = true;
        Top.TotalCoins = Top.Diamonds = 0;
        // No network clock unless a test starts the replacement: a closed port on this machine.
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
        UnityEngine.Random.InitState(7);
        Host.Setup();
    }

    /// <summary>Saved upgrade levels of a player who has played before: level 1 but those given.</summary>
    protected static void Saved(params string[] keysAndValues)
    {
        PlayerPrefs.SetString("firstTop", "");
        foreach (var key in new[] { "SaveColdTea", "SaveBakeTable", "SaveMoneyCat", "SaveBakePosition", "SaveIcePowderLevel" })
            PlayerPrefs.SetString(key, key + "1");
        PlayerPrefs.SetString("IfBakeBad", "BakBad");
        for (int i = 0; i < keysAndValues.Length; i += 2) PlayerPrefs.SetString(keysAndValues[i], keysAndValues[i + 1]);
    }

    protected static GameObject Find(string path) { return Engine.Find(path); }

    protected static string TextOf(string path) { return Find(path).GetComponent<Text>().text; }

    protected static void Click(string path)
    {
        Assert.True(Engine.Click(Find(path)), "nothing to click on " + path);
        Engine.Step();
    }

    protected static void Drag(string path, string target)
    {
        Engine.Drag(Find(path), Find(target).transform.position);
        Engine.Step();
    }

    /// <summary>Runs frames until the condition holds; fails after the given game seconds.</summary>
    protected static void RunUntil(Func<bool> condition, float seconds, string what)
    {
        for (int i = 0; i < seconds / Engine.FixedStep && !condition(); i++) Engine.Step();
        Assert.True(condition(), what);
    }

    /// <summary>Sets a kitchen manager's private play time in seconds.</summary>
    protected static void SetGameTime(object manager, float seconds)
    {
        manager.GetType().GetField("GameTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(manager, seconds);
    }

    /// <summary>Starts hotpot level N (scene "0") the way the level select does.</summary>
    protected static MainManager2 StartHotpot(int level)
    {
        PlayerPrefs.SetInt("NowLevel", level - 1);
        Host.Load("0");
        return Find("GameManager").GetComponent<MainManager2>();
    }

    /// <summary>The stand spot of a customer whose order ("LastImage/X/Order") matches.</summary>
    protected static string WaitForOrder(Func<Transform, bool> match, float seconds = 120)
    {
        string spot = null;
        RunUntil(() =>
        {
            spot = new[] { "1", "2", "3", "4" }.FirstOrDefault(s =>
            {
                var last = Find(s + "/Npc(Clone)/LastImage");
                var order = last != null && last.transform.childCount == 1 ? last.transform.GetChild(0).Find("Order") : null;
                return order != null && match(order);
            });
            return spot != null;
        }, seconds, "a customer orders");
        return spot;
    }

    /// <summary>The stand spot and key of a customer showing a dish order without an oil dish.</summary>
    protected static (string spot, string key) WaitForDishOrder()
    {
        var spot = WaitForOrder(o => o.childCount == 1 && Regex.IsMatch(o.GetChild(0).name, "^[0-9]+$"));
        return (spot, Find(spot + "/Npc(Clone)/LastImage/DishOrder(Clone)/Order").transform.GetChild(0).name);
    }

    /// <summary>Puts a plate in slot Plate1 with the ingredients of the key, cooks it in pot 1.</summary>
    protected static void Cook(string key)
    {
        Click("Plate");
        foreach (char c in key) Click("a" + (c - '0' + 1));
        Engine.Run(0.5f);
        Drag("Plate1", "PotStation1/Pot");
        RunUntil(() => Find("PotStation1/FoodDish").GetComponent<DragToCustorms>().enabled, 10, "the dish is cooked");
    }
}
