/*
 * Tests the upgrade shop by seeding balances in PlayerPrefs, starting hotpot level 2, clicking an
 * upgrade and then UpBtn, and checking saved balances, saved level strings, star icons and
 * sprites. Saved preloads upgrade keys so a scene starts at a given level. The tests cover one
 * purchase with the next level's price, the cost of each upgrade, refused purchases, and how saved
 * upgrades are applied at start.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UpgradeTests : GameTest
{
    static void Balance(float coins, float diamonds)
    {
        // These are the two keys that the purchases reduce and that the asserts read back after
        // each buy.
        PlayerPrefs.SetFloat("TotalCoins", coins);
        PlayerPrefs.SetFloat("Diamond", diamonds);
    }

    /// <summary>
    /// Stars count from 1. activeSelf reports the "s" child even when the panel itself is hidden.
    /// </summary>
    static bool Lit(string upgrade, int star) { return Find("UpPanel/Panel/" + upgrade + "/star" + star + "/s").activeSelf; }

    [Fact]
    public void BuyingTheDrinksMachineChargesSavesAndAppliesItsLevel()
    {
        Balance(20000, 50);
        StartHotpot(2);
        Click("CoalMachineUp");
        // Level 1 of the machine costs 6000 coins and 12 diamonds. From 20000 and 50 this leaves
        // 14000 and 38, and the next level is priced at 10000 and 16.
        Assert.Equal("6000", TextOf("UpCoinsNumber"));
        Assert.Equal("12", TextOf("UpDiamondsNumber"));
        Click("UpBtn");
        Assert.Equal(14000, PlayerPrefs.GetFloat("TotalCoins"));
        Assert.Equal(38, PlayerPrefs.GetFloat("Diamond"));
        Assert.Equal("SaveColdTea2", PlayerPrefs.GetString("SaveColdTea"));
        Assert.True(Lit("CoalMachineUp", 1));
        Assert.Equal("Coal2", Find("CoalMachine").GetComponent<Image>().sprite.name);
        Assert.Equal("14000", TextOf("CoinsNumber/Text"));

        // Restarting the scene shows the lower balance is read back from PlayerPrefs and not only
        // kept in the scene.
        StartHotpot(2);
        Assert.Equal("14000", TextOf("CoinsNumber/Text"));
        Click("CoalMachineUp");
        Assert.Equal("10000", TextOf("UpCoinsNumber"));
        Assert.Equal("16", TextOf("UpDiamondsNumber"));
    }

    [Fact]
    public void EveryPurchaseSavesTheLowerBalance()
    {
        // Each tuple holds an upgrade with its coin and diamond cost. Every pass resets the
        // balance and restarts, so TableLock, for example, must leave 18000 and 48.
        foreach (var (upgrade, coins, diamonds) in new[] { ("BeefFryingPan", 3000, 6), ("TableLock", 2000, 2), ("WramingPot", 6000, 12), ("IfBakeBad", 6000, 12) })
        {
            Balance(20000, 50);
            StartHotpot(2);
            Click(upgrade);
            Click("UpBtn");
            Assert.Equal(20000 - coins, PlayerPrefs.GetFloat("TotalCoins"));
            Assert.Equal(50 - diamonds, PlayerPrefs.GetFloat("Diamond"));
        }
        // These checks run in the scene left by the last pass, after IfBakeBad was bought.
        Assert.True(Lit("IfBakeBad", 1));
        Click("WramingPot");
        Assert.Equal("0", TextOf("UpCoinsNumber"));
    }

    [Fact]
    public void PurchaseIsRefusedWithoutTheMoneyAndAtTheTopLevel()
    {
        Balance(100, 1);
        StartHotpot(2);
        foreach (var upgrade in new[] { "CoalMachineUp", "BeefFryingPan", "TableLock", "IcePowder", "WramingPot", "IfBakeBad" })
        {
            Click(upgrade);
            Click("UpBtn");
            Click("UpBtn");
            // Clicking twice still leaves one MoreMoney(Clone). Waiting 1.7 s removes it, so the
            // next upgrade's single-object check holds.
            Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "MoreMoney(Clone)");
            Assert.Equal(100, PlayerPrefs.GetFloat("TotalCoins"));
            Assert.Equal(1, PlayerPrefs.GetFloat("Diamond"));
            Engine.Run(1.7f);
        }
        Assert.Equal("BakBad", PlayerPrefs.GetString("IfBakeBad"));

        // SaveColdTea3 is handled as the top level, so even with enough money the purchase yields
        // UpFail(Clone) and takes no coins.
        Saved("SaveColdTea", "SaveColdTea3");
        Balance(20000, 50);
        StartHotpot(2);
        Click("CoalMachineUp");
        Click("UpBtn");
        Click("UpBtn");
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "UpFail(Clone)");
        Assert.Equal(20000, PlayerPrefs.GetFloat("TotalCoins"));
    }

    [Fact]
    public void SavedUpgradesAreAppliedOnStart()
    {
        // A negative balance is saved and shown as 0 after the start.
        Balance(-5, 3);
        Saved("SaveColdTea", "SaveColdTea3", "SaveBakePosition", "SaveBakePosition3", "SaveBakeTable", "SaveBakeTable4",
            "SaveMoneyCat", "SaveMoneyCat2", "IfBakeBad", "NoBakeBad", "SaveIcePowderLevel", "SaveIcePowderLevel2");
        var manager = StartHotpot(2);
        // A saved level n lights stars 1 to n-1. SaveColdTea3 lights star 2 here, and SaveColdTea2
        // lit only star 1 in the first test.
        Assert.True(Lit("CoalMachineUp", 2) && Lit("BeefFryingPan", 1) && Lit("BeefFryingPan", 2));
        Assert.True(Lit("TableLock", 3) && !Lit("TableLock", 4));
        Assert.True(Lit("WramingPot", 1) && Lit("IfBakeBad", 1) && Lit("IcePowder", 1));
        Assert.Equal("Coal3", Find("CoalMachine").GetComponent<Image>().sprite.name);
        Assert.True(Find("PotStation2").GetComponent<AutoDishManager>().enabled);
        Assert.True(Find("PotStation3").GetComponent<AutoDishManager>().enabled);
        // The locks are removed with deferred destruction, so one frame must pass before Find
        // stops returning them.
        Engine.Step();
        foreach (var plate in new[] { "Plate2", "Plate3", "Plate4" }) Assert.Null(Find(plate + "/Lock"));
        // SaveBakeTable4 unlocks Plate2 to Plate4, while Plate5 keeps its Lock.
        Assert.NotNull(Find("Plate5/Lock"));
        Assert.True(Find("MainManager/MoneyCat").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetFloat("TotalCoins"));
        Assert.Equal("0", TextOf("CoinsNumber/Text"));

        MainManager2.NormalAddCoins = true;
        manager.CoinsManager(10);
        // With NormalAddCoins set, adding 10 to the zero balance gives 14.
        Assert.Equal(14, manager.coins);
    }
}
