/*
 * Drives the hotpot kitchen (scene "0") through the shared GameTest helpers. Each test starts a
 * level with StartHotpot, advances game time with Engine.Run or RunUntil, acts through Click and
 * Drag, and asserts on scene objects, PlayerPrefs and the returned MainManager2. Orders are read
 * with WaitForDishOrder, whose key is a string of ingredient digits that Cook turns into button
 * clicks. Serving therefore succeeds only when the cooked dish name matches that key. Some tests
 * set static MainManager2 flags, NpcWaitTime or the private GameTime directly, so they reach
 * payouts and level ends without playing them out.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HotpotTests : GameTest
{
    [Fact]
    public void PlateReleasedOverPotCooksItsIngredientsIntoTheDish()
    {
        StartHotpot(2);
        Engine.Run(1);
        Click("Plate");
        // By Cook's mapping, button aN adds ingredient digit N-1, so these clicks add 1 and then
        // 0; the name "01" expected below shows that the dish name does not follow click order.
        Click("a2");
        Click("a1");
        Engine.Run(0.5f);
        // PeopleNumber is not a pot, so releasing the plate there must leave it in slot Plate1.
        Drag("Plate1", "PeopleNumber");
        Engine.Run(1);
        Assert.NotNull(Find("Plate1/Plate(Clone)"));
        Drag("Plate1", "PotStation1/Pot");
        Engine.Run(1);
        Assert.Null(Find("Plate(Clone)"));
        Assert.True(Find("PotStation1/Pot/PotAni").activeInHierarchy);
        var dish = Find("PotStation1/FoodDish").GetComponent<DragToCustorms>();
        Assert.Equal("01", dish.FoodName());
        // Each ingredient takes the first empty slot, once.
        Assert.Equal(new[] { 1, 1, 0 }, Enumerable.Range(0, 3).Select(i => dish.transform.GetChild(i).childCount));
        // The dish is not draggable while the pot animation plays; within 8 s of game time it must
        // become draggable and the animation must stop.
        Assert.False(dish.enabled);
        Engine.Run(8);
        Assert.True(dish.enabled);
        Assert.False(Find("PotStation1/Pot/PotAni").activeInHierarchy);
    }

    [Fact]
    public void DishNamedAsTheOrderIsServedAndItsCoinPaysOnce()
    {
        var manager = StartHotpot(2);
        var (spot, key) = WaitForDishOrder();
        var getFood = Find(spot + "/Npc(Clone)/LastImage/DishOrder(Clone)").GetComponent<GetFood2>();
        Cook(key);
        // The extra Step after Drag gives the serving code a frame before the dish and the order's
        // ingredient children are checked.
        Drag("PotStation1/FoodDish", spot + "/Npc(Clone)");
        Engine.Step();
        Assert.Null(Find("PotStation1/FoodDish"));
        Assert.Equal(0, Find(spot + "/Npc(Clone)/LastImage/DishOrder(Clone)/Order").transform.childCount);
        RunUntil(() => Find("NormalCoins(Clone)") != null || Find("TipCoins(Clone)") != null, 1, "a coin appears");
        string coin = Find("NormalCoins(Clone)") != null ? "NormalCoins(Clone)" : "TipCoins(Clone)";
        // The second click checks that one coin pays only once; a tip coin adds 2 to coinObj, as
        // the expected sum below assumes.
        Click(coin);
        Click(coin);
        Engine.Run(1);
        float paid = getFood.coinObj + (coin == "TipCoins(Clone)" ? 2 : 0);
        Assert.Equal(paid, manager.coins);
        Assert.Equal("" + paid, TextOf("CoinsLine/Text"));
        // One served order gives 7 xp whatever coinObj is, and at the starting level the shown
        // need is 50.
        Assert.Equal(7, PlayerPrefs.GetFloat("xp"));
        Assert.Equal("7/50", TextOf("XpNumber/xpNumber"));
    }

    [Fact]
    public void DishNotNamedAsTheOrderEasesBackAndTheCustomerWaits()
    {
        StartHotpot(2);
        var (spot, key) = WaitForDishOrder();
        // Appending "1" cooks one ingredient more than the order asks for, so the dish name cannot
        // match its key.
        Cook(key + "1");
        var dish = Find("PotStation1/FoodDish");
        Drag("PotStation1/FoodDish", spot + "/Npc(Clone)");
        Engine.Run(1.5f);
        Assert.NotNull(Find("PotStation1/FoodDish"));
        Assert.Equal(Find("PotStation1").transform.position.x, dish.transform.position.x, 0);
        Assert.Equal(Find("PotStation1").transform.position.y, dish.transform.position.y, 0);
        Assert.NotNull(Find(spot + "/Npc(Clone)/LastImage/DishOrder(Clone)/Order/" + key));
    }

    [Fact]
    public void QuickServiceLeavesATipCoinAndSlowServiceANormalCoin()
    {
        var manager = StartHotpot(2);
        float paid = 0;
        // A tip is paid under 2/5 of the 40 s wait.
        foreach (var (waited, coin, other, tip) in new[] { (15f, "TipCoins(Clone)", "NormalCoins(Clone)", 2), (16.1f, "NormalCoins(Clone)", "TipCoins(Clone)", 0) })
        {
            var (spot, key) = WaitForDishOrder();
            paid += Find(spot + "/Npc(Clone)/LastImage/DishOrder(Clone)").GetComponent<GetFood2>().coinObj + tip;
            Cook(key);
            Find(spot + "/Npc(Clone)").GetComponent<NpcWaitAndOrder>().NpcWaitTime = waited;
            Drag("PotStation1/FoodDish", spot + "/Npc(Clone)");
            Engine.Step();
            // The other coin kind must not appear, so exactly one kind is paid per service.
            Assert.Null(Find(other));
            Click(coin);
            Engine.Run(1);
            Assert.Equal(paid, manager.coins);
        }
        Assert.Equal(2, manager.TipCoins);
        Assert.Equal(2, manager.ServiceNumber);

        // A tip paid within the 0.35 s of a normal payout is paid and counted once.
        MainManager2.NormalAddCoins = true;
        // With the normal flag set, CoinsManager(10) pays 10; with the tip flag it pays 10 plus
        // the 2 tip. Coins therefore rise by 22, and ServiceNumber rises by one per call, from 2
        // to 4.
        manager.CoinsManager(10);
        MainManager2.TipAddCoins = true;
        manager.CoinsManager(10);
        Assert.Equal(paid + 10 + 12, manager.coins);
        Assert.Equal(4, manager.ServiceNumber);
    }

    [Fact]
    public void PlateInTheTrashCostsFiveCoinsButNeverGoesBelowZero()
    {
        var manager = StartHotpot(2);
        // Coins start at 8 and each trashed plate costs 5: 8 becomes 3, then 3 would become -2 and
        // is held at 0.
        manager.coins = 8;
        foreach (var left in new[] { 3, 0 })
        {
            Click("Plate");
            Engine.Run(0.5f);
            Drag("Plate1", "TrashPosition");
            Assert.Null(Find("Plate(Clone)"));
            Assert.Equal(left, manager.coins);
            Assert.Equal("" + left, TextOf("CoinsLine/Text"));
        }
    }

    [Fact]
    public void LevelStartShowsTheOneStarGoalAndALevelUpRaisesTheXpNeed()
    {
        // At level 1 the need is 50, so 43 plus the 7 xp of the first payout reaches it. Xp then
        // restarts at 0 with a need of 100, and the second payout shows 7/100.
        PlayerPrefs.SetFloat("xp", 43);
        PlayerPrefs.SetFloat("level", 1);
        var manager = StartHotpot(3);
        Engine.Step();
        Assert.Equal("" + manager.minCoins, TextOf("StartPoint/CoinsGoal"));
        Assert.Equal("43/50", TextOf("XpNumber/xpNumber"));
        foreach (var expected in new[] { "0/100", "7/100" })
        {
            MainManager2.NormalAddCoins = true;
            manager.CoinsManager(10);
            Engine.Run(0.5f);
            Assert.Equal(expected, TextOf("XpNumber/xpNumber"));
            Assert.Equal(expected, PlayerPrefs.GetFloat("xp") + "/100");
        }
        Assert.Equal("2", TextOf("XpNumber/xpLevel"));
        Assert.Equal(2, PlayerPrefs.GetFloat("level"));
        Assert.NotNull(Find("MainManager/LevelUpPanel(Clone)"));
    }

    [Fact]
    public void LevelEndsWithTheSuccessPanelFromTheOneStarAmountAndTheFailPanelUnderIt()
    {
        var manager = StartHotpot(3);
        // Ad count before the first end, used to check that each end panel shows one ad.
        int ads = admobdemo.shown;
        PlayerPrefs.SetFloat("TotalCoins", 100);
        manager.coins = manager.middleCoins;
        // Won two seconds before the time limit: the end wait runs past it.
        SetGameTime(manager, 598);
        // Raising NpcNumber to WillServiceNumber is what lets the level end here within 3.1 s.
        MainManager2.NpcNumber = manager.WillServiceNumber;
        Engine.Run(3.1f);
        Assert.True(Find("MainManager/GameSuccess").activeSelf);
        Assert.False(Find("MainManager/GameFail").activeSelf);
        Assert.Equal(100 + manager.middleCoins, PlayerPrefs.GetFloat("TotalCoins"));
        Assert.Equal("6", TextOf("NotService/Text1"));
        // NowLevel is the level number minus 1, so level 3's stars are saved under "level2":
        // middleCoins earns 2 stars, lighting star22 but not star33.
        Assert.Equal(2, PlayerPrefs.GetInt("level2"));
        Assert.True(Find("star2/star22").activeSelf);
        Assert.False(Find("star3/star33").activeSelf);
        Assert.Equal(-1, PlayerPrefs.GetInt("level3"));
        Assert.Equal(ads + 1, admobdemo.shown);

        manager = StartHotpot(3);
        // One coin under minCoins ends on the fail panel, which also shows an ad.
        manager.coins = manager.minCoins - 1;
        MainManager2.NpcNumber = manager.WillServiceNumber;
        Engine.Run(3.1f);
        Assert.True(Find("MainManager/GameFail").activeSelf);
        Assert.False(Find("MainManager/GameSuccess").activeSelf);
        Assert.Equal(ads + 2, admobdemo.shown);

        // Replaying level 2 for one star keeps its three saved stars and level 3's two.
        PlayerPrefs.SetInt("level1", 3);
        manager = StartHotpot(2);
        manager.coins = manager.minCoins;
        MainManager2.NpcNumber = manager.WillServiceNumber;
        Engine.Run(3.1f);
        Assert.True(Find("MainManager/GameSuccess").activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("level1"));
        Assert.Equal(2, PlayerPrefs.GetInt("level2"));
    }

    [Fact]
    public void UnservedCustomerLeavesAfterFortySecondsAndTheLevelFailsAfterTenMinutes()
    {
        var manager = StartHotpot(2);
        var (spot, _) = WaitForDishOrder();
        var customer = Find(spot + "/Npc(Clone)");
        // The customer is not gone after 39 s of waiting but is gone by 40.5 s: NpcBack is added,
        // NpcWaitAndOrder is disabled and the leaving customer counts in NpcNumber.
        Engine.Run(39);
        Assert.Null(customer.GetComponent<NpcBack>());
        Engine.Run(1.5f);
        Assert.NotNull(customer.GetComponent<NpcBack>());
        Assert.False(customer.GetComponent<NpcWaitAndOrder>().enabled);
        Assert.True(MainManager2.NpcNumber >= 1);
        // Four more seconds let the customer walk out and be destroyed, which Unity's == null
        // reports.
        Engine.Run(4);
        Assert.True(customer == null);

        // Half a second before a 600 s limit, running 1 s brings the fail panel, and xp is saved
        // even on failure.
        SetGameTime(manager, 599.5f);
        Engine.Run(1);
        Assert.True(Find("MainManager/GameFail").activeSelf);
        Assert.True(PlayerPrefs.HasKey("xp"));
    }
}
