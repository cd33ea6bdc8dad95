/*
 * Walks from Main through the level select into level 2 of the kitchen, then waits up to 15 s for
 * a customer to stand on a NpcStandPos spot with one order shown.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void PlayFromTheMainMenuIntoLevelTwoWhereACustomerArrivesAndOrders()
    {
        Host.Load("Main");
        Assert.Equal("Main", Engine.currentScene);
        Click("Play1");
        Assert.Equal("LevelSelect", Engine.currentScene);
        Click("Level2");
        Assert.Equal(1, PlayerPrefs.GetInt("NowLevel"));
        Assert.Equal("0", Engine.currentScene);
        // The people counter starts at 5 and drops to 4 once that customer arrives.
        Assert.Equal("5", TextOf("PeopleNumber/Text"));
        GameObject spot = null;
        RunUntil(() => (spot = GameObject.FindGameObjectsWithTag("NpcStandPos")
            .FirstOrDefault(s => s.transform.Find("Npc(Clone)/LastImage")?.childCount == 1)) != null, 15, "a customer stands and orders");
        Assert.Equal(spot.transform.position, spot.transform.Find("Npc(Clone)").position);
        Assert.Equal("4", TextOf("PeopleNumber/Text"));
    }
}
