/*
 * Checks the pause menus and level navigation in the hotpot kitchen and in the "Level 2" and
 * "Level 3" scenes. A customer's NpcWaitTime serves as a clock that must freeze while the game is
 * paused. Navigation is read from Engine.currentScene and from MadLevelManager's current level
 * name and completed flags.
 */
using System.Linq;
using MadLevelManager;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuAndHelpPauseTheKitchenAndGoOnResumesIt()
    {
        StartHotpot(2);
        RunUntil(() => Find("Npc(Clone)")?.GetComponent<NpcWaitAndOrder>() != null, 15, "a customer orders");
        var customer = Find("Npc(Clone)").GetComponent<NpcWaitAndOrder>();
        foreach (var (button, panel) in new[] { ("Menu", "UI/MenuBtn(Clone)"), ("HelpBtn", "MainManager/Help(Clone)"), ("Menu", "UI/MenuBtn(Clone)") })
        {
            Click(button);
            // Clicking twice checks that a second click opens no second panel beside the first.
            Click(button);
            var opened = Find(panel).transform;
            Assert.Single(opened.parent.Cast<Transform>(), t => t.name == opened.name);
            Assert.True(Top.PuaseGame);
            // While paused, NpcWaitTime must not advance; after GoOn it must grow again and
            // timeScale must return to 1.
            float waited = customer.NpcWaitTime;
            Engine.Run(2);
            Assert.Equal(waited, customer.NpcWaitTime);
            Click(panel + "/GoOn");
            Engine.Step();
            Assert.Null(Find(panel));
            Assert.False(Top.PuaseGame);
            Assert.Equal(1, Time.timeScale);
            Engine.Run(1);
            Assert.True(customer.NpcWaitTime > waited);
        }
    }

    [Fact]
    public void MenuButtonsLeadToTheirScenes()
    {
        // StartHotpot is rerun on each pass because every button leaves the kitchen.
        foreach (var (button, scene) in new[] { ("MainMenu", "Main"), ("Setting", "0"), ("ReStart", "LevelSelect") })
        {
            StartHotpot(2);
            Click("Menu");
            Click("MenuBtn(Clone)/" + button);
            Assert.Equal(scene, Engine.currentScene);
        }
    }

    [Fact]
    public void ClassicMenuHoldsTheLevelUntilGoOn()
    {
        Host.Load("Level 2");
        RunUntil(() => Find("Npc(Clone)")?.GetComponent<NpcWaitAndOrder>() != null, 15, "a customer orders");
        var customer = Find("Npc(Clone)").GetComponent<NpcWaitAndOrder>();
        // The classic level's menu button sits under Ingredients and opens its panel under
        // MainManager.
        Click("Ingredients/Menu");
        Assert.NotNull(Find("MainManager/MenuBtn(Clone)"));
        float waited = customer.NpcWaitTime;
        Engine.Run(2);
        Assert.Equal(waited, customer.NpcWaitTime);
        Click("MenuBtn(Clone)/GoOn");
        Engine.Run(1);
        Assert.True(customer.NpcWaitTime > waited);
    }

    [Fact]
    public void LevelEnteredAfterLeavingThroughTheMenuRuns()
    {
        // Leaving through Setting straight from the open menu must not leave the reloaded level
        // paused: a customer still has to arrive within 15 s.
        foreach (var (start, menu) in new (System.Action, string)[] { (() => StartHotpot(2), "Menu"), (() => Host.Load("Level 2"), "Ingredients/Menu") })
        {
            start();
            Click(menu);
            Click("MenuBtn(Clone)/Setting");
            RunUntil(() => Find("Npc(Clone)")?.GetComponent<NpcWaitAndOrder>() != null, 15, "a customer orders");
        }
    }

    [Fact]
    public void EndPanelButtonsRetryGoBackOrGoToTheNextLevel()
    {
        foreach (var (panel, button, level) in new[] {
            ("GameSuccess", "Restart", "Level 3"), ("GameSuccess", "MainMenuPanel", "LevelSelect"),
            ("GameSuccess", "Upgrade", "Level 4"), ("GameFail", "Upgrade", "Level 3"),
            ("GameSuccess", "next", "Level 4"), ("GameSuccess", "retry", "Level 3") })
        {
            Host.Load("Level 3");
            // Level 3 is marked completed before each click; retry clears that mark, and every
            // other button keeps it.
            MadLevelProfile.SetCompleted("Level 3", true);
            Find("MainManager/" + panel).SetActive(true);
            Engine.Step();
            Click(panel + "/" + button);
            Assert.Equal(level, MadLevel.currentLevelName);
            Assert.Equal(button != "retry", MadLevelProfile.IsCompleted("Level 3"));
        }
        // The hotpot kitchen is the only level of its group: "next" stays.
        StartHotpot(2);
        // The panel is activated by hand and given one frame, as in the loop above.
        Find("MainManager/GameSuccess").SetActive(true);
        Engine.Step();
        Assert.False(MadLevel.HasNextInGroup(MadLevel.Type.Level));
        // With no next level in the group, next leaves the kitchen level and its success panel in
        // place, and Upgrade goes to LevelSelect instead of to a level.
        Click("GameSuccess/next");
        Assert.Equal("0", MadLevel.currentLevelName);
        Assert.True(Find("GameSuccess").activeSelf);
        Click("GameSuccess/Upgrade");
        Assert.Equal("LevelSelect", MadLevel.currentLevelName);
    }

    [Fact]
    public void LevelSelectBackAndSceneChangesKeepOnlyWhatIsMarkedToStay()
    {
        Host.Load("Main");
        Engine.Step();
        var music = Find("BgAudio");
        Click("Play1");
        // Level7 stores NowLevel as 6, the level number minus one, and loads the kitchen scene
        // "0"; BgAudio outlives the change while SignPanel does not.
        Click("Level7");
        Assert.Equal(6, PlayerPrefs.GetInt("NowLevel"));
        Assert.Equal("0", Engine.currentScene);
        Assert.True(music != null);
        Assert.Null(Find("SignPanel"));
        Host.Load("LevelSelect");
        Click("Back");
        Assert.Equal("LevelSelect", Engine.currentScene);
    }
}
