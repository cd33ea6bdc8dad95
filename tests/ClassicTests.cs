/*
 * Drives classic levels through the GameTest helpers: each test loads "Level N" with Host, clicks
 * objects, steps or runs the engine, and checks scene texts, MainManager fields and saved
 * progress. StartClassic returns the MainManager found on the GameManager object after the load,
 * so a test that calls it twice rebinds manager to the newer level. PlaceCoin builds a payable
 * coin at stand spot "1" by hand, which lets a click pay a chosen order type without waiting for a
 * customer. One test also starts a hotpot level and adds a DestroyCoins2 itself.
 */
using System.Linq;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ClassicTests : GameTest
{
    /// <summary>
    /// The manager is looked up by name only after the load, so it is the one in the level just
    /// loaded.
    /// </summary>
    static MainManager StartClassic(int argument)
    {
        Host.Load("Level " + argument);
        return Find("GameManager").GetComponent<MainManager>();
    }

    /// <summary>A coin placed at a stand spot as an order would, paying the given order type.</summary>
    static GameObject PlaceCoin(string name, int orderType)
    {
        var coin = new GameObject(name);
        coin.AddComponent<DisplayNpc>();
        var pay = coin.AddComponent<ClickAddCoins>();
        pay.orderIndex = orderType;
        // A persistent listener names OnClick by its method name, so Click on the coin reaches
        // ClickAddCoins the way a listener set on a scene object would.
        coin.AddComponent<Button>().onClick.AddPersistentListener(pay, "OnClick");
        // Parenting under the object named "1" puts the coin at that stand spot.
        coin.transform.SetParent(Find("1").transform, false);
        return coin;
    }

    [Fact]
    public void ClassicLevelShowsItsStartCustomersOrderAndACoinPaysItsOrderType()
    {
        var manager = StartClassic(3);
        Assert.Equal("0/48", TextOf("XpNumber/xpNumber"));
        Assert.Equal("9", TextOf("PeopleNumber/Text"));
        Assert.Equal(180, manager.minCoins);
        // This waits, with 15 as the RunUntil limit, until some NpcStandPos holds a customer
        // showing exactly one child under LastImage, which is read as its order. The people count
        // must then drop from 9 to 8.
        RunUntil(() => GameObject.FindGameObjectsWithTag("NpcStandPos")
            .Any(s => s.transform.Find("Npc(Clone)/LastImage")?.childCount == 1), 15, "a customer walks to a stand spot and orders");
        Assert.Equal("8", TextOf("PeopleNumber/Text"));
        // A tip collected within the 0.35 s of a normal payout is paid and counted once.
        PlaceCoin("NormalCoins(Clone)", 2);
        PlaceCoin("TipCoins(Clone)", 5);
        Click("NormalCoins(Clone)");
        Click("TipCoins(Clone)");
        Engine.Run(1);
        // The expected sum is 8 + 28 + 2 = 38, the same number the CoinsLine text must show.
        // ServiceNumber must read 2 after the two clicks.
        Assert.Equal(8 + 28 + 2, manager.coins);
        Assert.Equal(2, manager.ServiceNumber);
        Assert.Equal("38", TextOf("CoinsLine/Text"));
        Assert.Equal("14/48", TextOf("XpNumber/xpNumber"));
        Assert.Null(Find("TipCoins(Clone)"));
    }

    [Fact]
    public void ArgumentUnlocksIngredientsStationsAndCustomers()
    {
        var manager = StartClassic(3);
        // One Engine.Step lets the loaded level run a frame before the checks on what its argument
        // unlocked. Level 3 keeps Doughnut, ChipsMachine and SweetPot locked, and level 19 opens
        // them.
        Engine.Step();
        Assert.True(Find("Tomato").activeSelf);
        Assert.False(Find("IngredientsPosition/Doughnut").activeSelf);
        Assert.False(Find("ChipsMachine").activeSelf);
        Assert.NotNull(Find("SweetPot/Lock"));
        Assert.True(Find("Stations").GetComponent<MenuBtn8>().enabled);
        // WillServiceNumber is cast to int for the comparison. Level 3 must expect 9 customers,
        // matching the "9" PeopleNumber text in the first test.
        Assert.Equal(9, (int)manager.WillServiceNumber);

        manager = StartClassic(19);
        Engine.Step();
        foreach (var food in new[] { "Tomato", "Doughnut", "Egg", "Cucumber", "Onion" })
            Assert.True(Find("IngredientsPosition/" + food).activeSelf, food);
        Assert.False(Find("PlatePosition/Lock").activeSelf);
        Assert.Null(Find("Doughnut1/Lock"));
        Assert.True(Find("SweetBakePosition1").activeSelf);
        Assert.True(Find("WramPot").activeSelf);
        Assert.Null(Find("WramPot1/Lock"));
        Assert.True(Find("Bun1").activeSelf);
        Assert.True(Find("ChipsMachine").activeSelf);
        foreach (var station in new[] { "SweetPot", "TableLock", "WarmingPot", "BunPos", "ChipDisc" })
        {
            Assert.Null(Find("Stations/" + station + "/Lock"));
            Assert.NotNull(Find("Stations/" + station).GetComponent<Button>());
        }
        Assert.Equal(580, manager.maxCoins);
        Assert.Equal(29, MainManager.OrderType);
        Assert.Equal(21, (int)manager.WillServiceNumber);
    }

    [Fact]
    public void CoalMachineKeepsACoalInEachBottleOfItsTier()
    {
        StartClassic(3);
        // After one step a coal sits in the tier-one bottle CoalBottleL11. Destroying it and
        // running 0.1 s must bring a new one, while CoalBottleL21 stays empty at level 3.
        Engine.Step();
        Assert.NotNull(Find("CoalBottleL11/Coal(Clone)"));
        Object.Destroy(Find("CoalBottleL11/Coal(Clone)"));
        Engine.Run(0.1f);
        Assert.NotNull(Find("CoalBottleL11/Coal(Clone)"));
        Assert.Null(Find("CoalBottleL21/Coal(Clone)"));
    }

    [Fact]
    public void BeefAndDoughnutButtonsFillEveryFreeSlotAndPlatesFillTheirSlots()
    {
        StartClassic(4);
        Engine.Step();
        // Five clicks are one more than the four slots checked, so every free slot should end up
        // filled.
        for (int i = 0; i < 5; i++) Click("Beaf");
        for (int i = 1; i <= 4; i++) Assert.NotNull(Find("BeafPosition" + i + "/ReadyBeaf(Clone)"));
        for (int i = 0; i < 5; i++) Click("Ingredients/Doughnut");
        for (int i = 1; i <= 4; i++) Assert.NotNull(Find("Doughnut" + i + "/NotDoughnut(Clone)"));
        Click("Plate");
        Click("Plate1");
        Assert.NotNull(Find("PlateSlot1/Plate1(Clone)"));
        Assert.NotNull(Find("BeafPlate1/Plate(Clone)"));
    }

    [Fact]
    public void UnservedCustomerCountsAsDoneAndCountOffsBringTheLevelToItsEnd()
    {
        StartClassic(3);
        // Removing DestroyCoins stops it counting customers off on its own, so the rise in
        // NpcNumber can only come from the unserved customer leaving.
        Object.Destroy(Find("DestroyCoins"));
        RunUntil(() => Find("Npc(Clone)")?.GetComponent<NpcWaitAndOrder>() != null, 15, "a customer orders");
        var customer = Find("Npc(Clone)");
        int done = MainManager.NpcNumber;
        // This waits, with 45 as the limit, for the customer to get an NpcBack. NpcNumber must
        // then be exactly one higher.
        RunUntil(() => customer.GetComponent<NpcBack>() != null, 45, "the customer leaves");
        Assert.Equal(done + 1, MainManager.NpcNumber);

        // DestroyCoins2 counts the hotpot kitchen off the same way; no scene holds it.
        StartHotpot(2);
        // After 60.1 s the hotpot count must be at least two below where it started, and
        // PeopleNumber must show the new value.
        var countOff = new GameObject("DestroyCoins2").AddComponent<DestroyCoins2>();
        int left = MainManager2.customNumber;
        Engine.Run(60.1f);
        Assert.True(MainManager2.customNumber < left - 1);
        Assert.Equal("" + MainManager2.customNumber, TextOf("PeopleNumber/Text"));
    }

    [Fact]
    public void LevelEndsWithSuccessStarsAndCompletionOverTheGoalAndFailsUnderIt()
    {
        var manager = StartClassic(3);
        Engine.Run(3.5f);
        int playTimes = Top.PlayTimes;
        // Coins one over middleCoins must give star_2 but not star_3.
        manager.coins = manager.middleCoins + 1;
        // Won two seconds before the time limit: the end wait runs past it.
        SetGameTime(manager, 598);
        // Marking every expected customer done starts the end, and 3.1 s later the success panel
        // must be up.
        MainManager.NpcNumber = (int)manager.WillServiceNumber;
        Engine.Run(3.1f);
        Assert.True(Find("MainManager/GameSuccess").activeSelf);
        Assert.False(Find("MainManager/GameFail").activeSelf);
        Engine.Step();
        // PlayTimes is read after 3.5 s of play, and one finished level must raise the saved value
        // by exactly one.
        Assert.Equal(playTimes + 1, PlayerPrefs.GetInt("PlayTimes"));
        Assert.Equal(manager.coins, PlayerPrefs.GetFloat("TotalCoins"));
        Assert.True(MadLevelProfile.IsCompleted("Level 3"));
        Assert.True(MadLevelProfile.GetLevelBoolean("Level 3", "star_2"));
        Assert.False(MadLevelProfile.GetLevelBoolean("Level 3", "star_3"));

        manager = StartClassic(4);
        // One coin under minCoins must end in GameFail and leave Level 4 incomplete.
        manager.coins = manager.minCoins - 1;
        MainManager.NpcNumber = (int)manager.WillServiceNumber;
        Engine.Run(3.1f);
        Assert.True(Find("MainManager/GameFail").activeSelf);
        Assert.False(MadLevelProfile.IsCompleted("Level 4"));

        manager = StartClassic(5);
        // The test above puts the limit at 598 + 2 = 600 s. Starting at 599.5 s and running 1 s
        // crosses it with no customers done, so the level fails.
        SetGameTime(manager, 599.5f);
        Engine.Run(1);
        Assert.True(Find("MainManager/GameFail").activeSelf);
    }
}
