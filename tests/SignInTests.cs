using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class SignInTests : GameTest, IDisposable
{
    readonly TcpListener clock = TimeServer.Start(0);

    public SignInTests()
    {
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)clock.LocalEndpoint).Port);
    }

    public void Dispose() { clock.Stop(); }

    static void Visit(int signTimes, int daysAgo, int claimed)
    {
        PlayerPrefs.SetInt("SignTimes", signTimes);
        PlayerPrefs.SetInt("LastDay", DateTime.Now.AddDays(-daysAgo).Day);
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
        Visit();
        Assert.Equal(1, PlayerPrefs.GetInt("SignTimes"));
        Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("LastDay"));
        Assert.False(Find("Panel1/Cover").activeSelf);
        Click("GetSign");
        Click("GetSign");
        Assert.Equal(200, PlayerPrefs.GetFloat("TotalCoins"));
        Assert.Equal("200", TextOf("CoinsNumber/Text"));
        Assert.True(Find("Panel1/Unlock").activeSelf);
        Click("SignPanel/Close");
        Assert.Equal(1500, Find("SignPanel").transform.position.y);
        Click("SideMenu/Ani/sign");
        Assert.Equal(0, Find("SignPanel").transform.position.y);
    }

    [Fact]
    public void StreakGoesOnDayByDayAndStartsAgainAfterAGapOrDaySeven()
    {
        Visit(3, 1, 1);
        Assert.Equal(4, PlayerPrefs.GetInt("SignTimes"));
        Assert.True(Find("Panel3/Taken").activeSelf);
        Visit();
        Click("GetSign");
        Assert.Equal(3, PlayerPrefs.GetFloat("Diamond"));
        Assert.True(Find("Panel4/Unlock").activeSelf);

        int today = DateTime.Now.Day;
        PlayerPrefs.SetInt("SignTimes", 5);
        PlayerPrefs.SetInt("LastDay", today > 2 ? today - 2 : today + 2);
        Visit();
        Assert.Equal(1, PlayerPrefs.GetInt("SignTimes"));
        Assert.Equal(0, PlayerPrefs.GetInt("GetSign"));

        Visit(7, 1, 1);
        Assert.Equal(1, PlayerPrefs.GetInt("SignTimes"));
    }

    [Fact]
    public void WithoutTheClockNothingIsSavedAndTheGameGoesOn()
    {
        clock.Stop();
        Visit();
        Assert.False(PlayerPrefs.HasKey("SignTimes"));
        Assert.Contains(Engine.Errors, e => e.StartsWith("Exception in SignPanelManager"));
        Click("Play1");
        Assert.Equal("LevelSelect", Engine.currentScene);
    }
}
