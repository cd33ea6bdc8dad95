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
        Click("a2");
        Click("a1");
        Engine.Run(0.5f);
        Drag("Plate1", "PotStation1/Pot");
        Engine.Run(1);
        Assert.Null(Find("Plate(Clone)"));
        Assert.True(Find("PotStation1/Pot/PotAni").activeInHierarchy);
        var dish = Find("PotStation1/FoodDish").GetComponent<DragToCustorms>();
        Assert.Equal("01", dish.FoodName());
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
        Drag("PotStation1/FoodDish", spot + "/Npc(Clone)");
        Engine.Step();
        Assert.Null(Find("PotStation1/FoodDish"));
        Assert.Equal(0, Find(spot + "/Npc(Clone)/LastImage/DishOrder(Clone)/Order").transform.childCount);
        RunUntil(() => Find("NormalCoins(Clone)") != null || Find("TipCoins(Clone)") != null, 1, "a coin appears");
        string coin = Find("NormalCoins(Clone)") != null ? "NormalCoins(Clone)" : "TipCoins(Clone)";
        Click(coin);
        Click(coin);
        Engine.Run(1);
        float paid = getFood.coinObj + (coin == "TipCoins(Clone)" ? 2 : 0);
        Assert.Equal(paid, manager.coins);
        Assert.Equal("" + paid, TextOf("CoinsLine/Text"));
        Assert.Equal(7, PlayerPrefs.GetFloat("xp"));
        Assert.Equal("7/50", TextOf("XpNumber/xpNumber"));
    }

    [Fact]
    public void DishNotNamedAsTheOrderEasesBackAndTheCustomerWaits()
    {
        StartHotpot(2);
        var (spot, key) = WaitForDishOrder();
        Cook(key + "1");
        var dish = Find("PotStation1/FoodDish");
        Drag("PotStation1/FoodDish", spot + "/Npc(Clone)");
        Engine.Run(1.5f);
        Assert.NotNull(Find("PotStation1/FoodDish"));
        Assert.Equal(Find("PotStation1").transform.position.x, dish.transform.position.x, 0);
        Assert.Equal(Find("PotStation1").transform.position.y, dish.transform.position.y, 0);
        Assert.NotNull(Find(spot + "/Npc(Clone)/LastImage/DishOrder(Clone)/Order/" + key));
    }
}
