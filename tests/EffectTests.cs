/*
 * Checks the game's small effect scripts and the main menu. Each test loads Main or a hotpot
 * level, builds or clicks objects, runs the engine for set times, and asserts on position, scale,
 * rotation, active state or destruction. Made puts one effect component on a fresh object so that
 * effect runs alone. The UI culture and console output are swapped inside try blocks and restored
 * in finally, so later tests see the usual values.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
    static GameObject Made(string name, Type effect)
    {
        var g = new GameObject(name);
        g.AddComponent(effect);
        return g;
    }

    [Fact]
    public void LabelsFollowTheSystemLanguage()
    {
        var culture = CultureInfo.CurrentUICulture;
        try
        {
            CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            // Main is loaded again after each culture change, so the labels are set again under
            // the new culture.
            Host.Load("Main");
            Assert.Equal("OK", TextOf("Ok/Text"));
            Assert.StartsWith("The limit of your failure times", TextOf("CantPlay/Text"));
            Assert.Equal("Play", TextOf("Play1/Text"));
            CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
            Host.Load("Main");
            Assert.Equal("知道了", TextOf("Ok/Text"));
            // Play1 reads "Play" under both cultures.
            Assert.Equal("Play", TextOf("Play1/Text"));
            StartHotpot(2);
            Assert.Equal("菜单", TextOf("Menu/Text"));
        }
        finally { CultureInfo.CurrentUICulture = culture; }
    }

    [Fact]
    public void SideMenuOpensLinksBringsTheSignInBackAndFolds()
    {
        Host.Load("Main");
        var output = Console.Out;
        var printed = new StringWriter();
        // The stub's OpenURL prints to the console, so the output is captured to see which links
        // the buttons opened.
        Console.SetOut(printed);
        try
        {
            Click("click");
            Click("click1");
            foreach (var button in new[] { "click2", "RemoveAd", "Restore" }) Click("Ani/" + button);
        }
        finally { Console.SetOut(output); }
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=dorteza", printed.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.bbq.restaurant.free", printed.ToString());
        // The click sound object appears on click and must be gone after 1.1 s.
        Assert.NotNull(Find("BtnClickAudio(Clone)"));
        Engine.Run(1.1f);
        Assert.Null(Find("BtnClickAudio(Clone)"));

        // Moving SignPanel to y 1500 first lets the test show that the sign button brings it back
        // to y 0.
        Find("SignPanel").transform.position = new Vector3(0, 1500, 0);
        Click("Ani/sign");
        Assert.Equal(0, Find("SignPanel").transform.position.y);
        // The first SideMenu click turns it to 180 degrees and folds Ani to x scale 0 within 0.3
        // s. The second turns it back to 0 degrees and scale 1.
        foreach (var (angle, scale) in new[] { (180f, 0f), (0f, 1f) })
        {
            Click("SideMenu");
            Engine.Run(0.3f);
            Assert.Equal(angle, Find("SideMenu").transform.localEulerAngles.z, 2);
            Assert.Equal(scale, Find("SideMenu/Ani").transform.localScale.x, 2);
        }
    }

    [Fact]
    public void ShortLivedEffectsPlayTheirPartAndGo()
    {
        StartHotpot(2);
        // The prefabs come through Resources and are copied with Instantiate, so they are built
        // from their data files where those exist.
        var coinsDown = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/CoinsDown", typeof(GameObject)));
        var moreMoney = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Upgrade/MoreMoney", typeof(GameObject)));
        var playTime = Made("PlayTime", typeof(DestoryPlayTImeDec));
        var addCoins = Made("AddCoins", typeof(DisplayAddCoins));
        Engine.Step();
        Assert.True(coinsDown.GetComponent<AudioSource>().enabled);
        Assert.True(moreMoney.GetComponent<AudioSource>().enabled);
        Assert.Equal(-2, addCoins.transform.position.y, 1);
        Engine.Run(0.5f);
        Assert.True(coinsDown.transform.position.y > 0);
        // Timeline: by 1.05 s CoinsDown and AddCoins are destroyed while PlayTime remains. By 1.35
        // s PlayTime is gone and MoreMoney remains. By 1.65 s MoreMoney is gone too.
        Engine.Run(0.55f);
        Assert.True(coinsDown == null && addCoins == null);
        Assert.True(playTime != null);
        Engine.Run(0.3f);
        Assert.True(playTime == null && moreMoney != null);
        Engine.Run(0.3f);
        Assert.True(moreMoney == null);

        // With sound off, a new CoinsDown must have its AudioSource disabled after one step.
        Top.SoundOpen = false;
        coinsDown = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/CoinsDown", typeof(GameObject)));
        Engine.Step();
        Assert.False(coinsDown.GetComponent<AudioSource>().enabled);

        var hides = Made("Hides", typeof(SetFalse));
        // SetFalse keeps the object active at 0.25 s and hides it by 0.35 s.
        Engine.Run(0.25f);
        Assert.True(hides.activeSelf);
        Engine.Run(0.1f);
        Assert.False(hides.activeSelf);
    }

    [Fact]
    public void MovingEffectsTurnPulseAndReorder()
    {
        StartHotpot(2);
        var turn = Made("Turn", typeof(DoRotation));
        var pulse = Made("Pulse", typeof(PlayAni));
        var parent = new GameObject("Parent");
        new GameObject("Other").transform.SetParent(parent.transform);
        Made("Front", typeof(SetAtFirst)).transform.SetParent(parent.transform);
        Engine.Run(1);
        // After one second DoRotation has turned 30 degrees, and SetAtFirst has moved Front ahead
        // of Other to index 0.
        Assert.Equal(30, turn.transform.localEulerAngles.z, 1);
        Assert.Equal("Front", parent.transform.GetChild(0).name);
        float top = 0;
        // Over 150 more steps the largest x scale seen must fall between 1.63 and 1.7, and the
        // last one must be below it, so the pulse both grows and shrinks.
        for (int i = 0; i < 150; i++)
        {
            Engine.Step();
            top = Math.Max(top, pulse.transform.localScale.x);
        }
        Assert.InRange(top, 1.63f, 1.7f);
        Assert.True(pulse.transform.localScale.x < top);
    }

    [Fact]
    public void BakeDoorOpensWhileTouchedAndOnCall()
    {
        StartHotpot(2);
        var door = Find("BakePosition11").GetComponent<OpenBakeDoor>();
        Click("Plate");
        Engine.Run(0.5f);
        // Dragging the plate onto BakePosition11 opens its door, and one second later it is
        // closed. Calling Open and Close directly must switch between the Open and Close children.
        Engine.Drag(Find("Plate1"), Find("BakePosition11").transform.position);
        Assert.True(Find("BakePosition11/Open").activeSelf);
        Engine.Run(1);
        Assert.True(Find("BakePosition11/Close").activeSelf);
        door.Open();
        Assert.True(Find("BakePosition11/Open").activeSelf && !Find("BakePosition11/Close").activeSelf);
        door.Close();
        Assert.True(Find("BakePosition11/Close").activeSelf && !Find("BakePosition11/Open").activeSelf);
    }
}
