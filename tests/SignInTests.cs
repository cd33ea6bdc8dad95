/*
 * Exercises the daily sign-in panel of the Main scene against a local time server. The constructor
 * points http_proxy at that server's port, and Dispose stops it. Visit seeds the streak count,
 * last sign day and claimed flag, loads Main and runs 0.1 s of frames before the asserts.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class SignInTests : GameTest, IDisposable
{
    /// <summary>
    /// Port 0 lets the system choose a free port, which is read back from LocalEndpoint.
    /// </summary>
    readonly TcpListener clock = TimeServer.Start(0);

    public SignInTests()
    {
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)clock.LocalEndpoint).Port);
    }

    public void Dispose() { clock.Stop(); }

    static int Today => DateTime.Now.Day;

    /// <summary>The day before today by the code's rule: day 1 follows 31.</summary>
    static int DayBefore => Today == 1 ? 31 : Today - 1;

    static void Visit(int signTimes, int lastDay, int claimed)
    {
        PlayerPrefs.SetInt("SignTimes", signTimes);
        PlayerPrefs.SetInt("LastDay", lastDay);
        PlayerPrefs.SetInt("GetSign", claimed);
        Visit();
    }

    static void Visit()
    {
        Host.Load("Main");
        Engine.Run(0.1f);
    }

    [Fact]
    public void FirstVisitIsDayOneAndItsRewardIsGivenOnce()
    {
        // A first visit saves streak 1 and today's day, and the day-one reward of 200 coins is
        // paid once despite two clicks.
        Visit();
        Assert.Equal(1, PlayerPrefs.GetInt("SignTimes"));
        Assert.Equal(Today, PlayerPrefs.GetInt("LastDay"));
        Assert.False(Find("Panel1/Cover").activeSelf);
        Click("GetSign");
        Click("GetSign");
        Assert.Equal(200, PlayerPrefs.GetFloat("TotalCoins"));
        Assert.Equal("200", TextOf("CoinsNumber/Text"));
        Assert.True(Find("Panel1/Unlock").activeSelf);
        // Close moves the panel to y 1500, and the side menu's sign button brings it back to 0.
        Click("SignPanel/Close");
        Assert.Equal(1500, Find("SignPanel").transform.position.y);
        Click("SideMenu/Ani/sign");
        Assert.Equal(0, Find("SignPanel").transform.position.y);
    }

    [Fact]
    public void StreakGoesOnDayByDayAndStartsAgainAfterAGapOrDaySeven()
    {
        // Streak 3 with yesterday as the last day becomes 4; after the reload, claiming pays day
        // four's 3 diamonds.
        Visit(3, DayBefore, 1);
        Assert.Equal(4, PlayerPrefs.GetInt("SignTimes"));
        Assert.True(Find("Panel3/Taken").activeSelf);
        Visit();
        Click("GetSign");
        Assert.Equal(3, PlayerPrefs.GetFloat("Diamond"));
        Assert.True(Find("Panel4/Unlock").activeSelf);

        // A gap: none of today, the day before or a roll-over (30 or 31 before 1, 31 before 2).
        Visit(5, Today > 2 ? Today - 2 : Today + 2, 1);
        Assert.Equal(1, PlayerPrefs.GetInt("SignTimes"));
        Assert.Equal(0, PlayerPrefs.GetInt("GetSign"));

        // A finished seven-day streak starts again at 1, even on consecutive days.
        Visit(7, DayBefore, 1);
        Assert.Equal(1, PlayerPrefs.GetInt("SignTimes"));
    }

    [Fact]
    public void WithoutTheClockNothingIsGivenOrSavedAndTheGameGoesOn()
    {
        // With the server stopped, claiming gives no coins, saves no streak and logs no
        // SignPanelManager exception, and Play1 still works.
        clock.Stop();
        Visit();
        Click("GetSign");
        Assert.Equal(0, PlayerPrefs.GetFloat("TotalCoins"));
        Assert.False(PlayerPrefs.HasKey("SignTimes"));
        Assert.DoesNotContain(Engine.Errors, e => e.StartsWith("Exception in SignPanelManager"));
        Click("Play1");
        Assert.Equal("LevelSelect", Engine.currentScene);
    }
}
