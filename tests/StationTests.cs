/*
 * Checks the kitchen's side stations in the hotpot scene: milk tea bottles, the ice and juice
 * machines, the trash lid, automatic dish stations and the pizza oven. Readiness is read from
 * components over game time, because an item whose MilkTeaDrag or DragToCustorms is enabled can be
 * dragged. Saved writes upgrade levels to PlayerPrefs before the level starts, which picks the
 * station tiers.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StationTests : GameTest
{
    [Fact]
    public void ReadyMilkTeaServedToATeaOrderPaysSevenOrClickedGoesToTheTrash()
    {
        var manager = StartHotpot(2);
        Engine.Step();
        var tea = Find("CoalBottleL11/Tea(Clone)");
        // The tea is not draggable while brewing and its audio is on; by 7.5 s it is ready, silent
        // and shows the Tea sprite.
        Engine.Run(1);
        Assert.False(tea.GetComponent<MilkTeaDrag>().enabled);
        Assert.True(tea.GetComponent<AudioSource>().enabled);
        Engine.Run(6.5f);
        Assert.True(tea.GetComponent<MilkTeaDrag>().enabled);
        Assert.False(tea.GetComponent<AudioSource>().enabled);
        Assert.Equal("Tea", tea.GetComponent<Image>().sprite.name);
        var spot = WaitForOrder(o => o.Find("Tea") != null);
        Drag("CoalBottleL11/Tea(Clone)", spot + "/Npc(Clone)");
        Engine.Step();
        // The served tea is destroyed and the bottle gets a new one; the pay is 7 plus any tip.
        Assert.True(tea == null);
        Assert.NotNull(Find("CoalBottleL11/Tea(Clone)"));
        Click(Find("NormalCoins(Clone)") != null ? "NormalCoins(Clone)" : "TipCoins(Clone)");
        Engine.Run(1);
        Assert.Equal(7 + manager.TipCoins, manager.coins);

        // The next tea can't be thrown away while it brews; once ready a click sends it to the trash for 5.
        tea = Find("CoalBottleL11/Tea(Clone)");
        Click("CoalBottleL11/Tea(Clone)");
        Engine.Run(1);
        Assert.True(tea != null);
        RunUntil(() => tea.GetComponent<MilkTeaDrag>().enabled, 10, "the next tea is ready");
        float coins = manager.coins;
        Click("CoalBottleL11/Tea(Clone)");
        Engine.Run(0.7f);
        Assert.True(tea == null);
        Assert.Equal(coins - 5, manager.coins);
    }

    [Fact]
    public void DrinksMachineTierFollowsItsSpriteAndKeepsATeaInEachBottle()
    {
        // Cold tea level 3 leaves bottle L11 empty and fills each of L31 to L33.
        Saved("SaveColdTea", "SaveColdTea3");
        StartHotpot(2);
        Engine.Step();
        Assert.Null(Find("CoalBottleL11/Tea(Clone)"));
        foreach (var bottle in new[] { "CoalBottleL31", "CoalBottleL32", "CoalBottleL33" })
            Assert.NotNull(Find(bottle + "/Tea(Clone)"));
    }

    [Fact]
    public void IceSlidesOutInFiveSecondsOrThreeWithIcePowderAndServesAnIceOrder()
    {
        // Ice powder level 2 shortens the ice time to 3 s, against 5 s at level 1; each time is
        // checked 0.2 s before and 0.1 s after.
        foreach (var (powder, seconds) in new[] { ("SaveIcePowderLevel2", 3f), ("SaveIcePowderLevel1", 5f) })
        {
            Saved("SaveIcePowderLevel", powder);
            StartHotpot(15);
            var ice = Find("IceMachine/Ice");
            Engine.Run(seconds - 0.2f);
            Assert.False(ice.GetComponent<DragToCustorms>().enabled);
            Engine.Run(0.3f);
            Assert.True(ice.GetComponent<DragToCustorms>().enabled);
            // A ready ice is moved from the machine to MainManager, and it is dragged from there
            // later.
            Assert.Equal("MainManager", ice.transform.parent.name);
        }
        var spot = WaitForOrder(o => o.Find("Ice") != null);
        Drag("MainManager/Ice", spot + "/Npc(Clone)");
        Engine.Step();
        Assert.Null(Find("MainManager/Ice"));
        Assert.Null(Find(spot + "/Npc(Clone)/LastImage/DishOrder(Clone)/Order/Ice"));
        // Clicking the machine after serving starts the next ice, which must slide out within 6 s.
        Click("IceMachine");
        RunUntil(() => Find("MainManager/Ice") != null, 6, "the next ice slides out");
    }

    [Fact]
    public void JuiceBrewsOnceSpoilsAfterThirtySecondsAndCostsFiveWhenThrownAway()
    {
        var manager = StartHotpot(2);
        Click("JuiceMachine");
        Engine.Run(0.1f);
        Click("JuiceMachine");
        Engine.Run(0.1f);
        // A second click while the first juice brews must add nothing, leaving two children on the
        // machine.
        Assert.Equal(2, Find("JuiceMachine").transform.childCount);
        var juice = Find("JuiceMachine/Juice(Clone)");
        // Engine.Click returns false here, so the brewing juice takes no click.
        Assert.False(Engine.Click(juice));
        Engine.Run(30);
        Assert.Equal("WaterBad", juice.GetComponent<Image>().sprite.name);
        Assert.False(juice.GetComponent<MilkTeaDrag>().enabled);
        // After 30 s the juice spoils and cannot be dragged, yet a click still trashes it, taking
        // 5 from 12 and closing the trash lid again.
        manager.coins = 12;
        Click("JuiceMachine/Juice(Clone)");
        Engine.Run(0.7f);
        Assert.True(juice == null);
        Assert.True(Find("TrashPosition").transform.Find("Close").gameObject.activeSelf);
        Assert.Equal(7, manager.coins);
        Click("JuiceMachine");
        Engine.Run(0.1f);
        Assert.NotNull(Find("JuiceMachine/Juice(Clone)"));
    }

    [Fact]
    public void TrashLidOpensWhileSomethingIsOverIt()
    {
        StartHotpot(2);
        Engine.Run(7.5f);
        var trash = Find("TrashPosition");
        var tea = Find("CoalBottleL11/Tea(Clone)").GetComponent<MilkTeaDrag>();
        // Pointer events are called directly to hold the tea over the trash without ending the
        // drag; the lid shows Open until the drag ends.
        tea.OnPointerDown(new UnityEngine.EventSystems.PointerEventData());
        tea.OnDrag(new UnityEngine.EventSystems.PointerEventData { position = trash.transform.position });
        Engine.Step();
        Assert.True(trash.transform.Find("Open").gameObject.activeSelf);
        Assert.False(trash.transform.Find("Close").gameObject.activeSelf);
        tea.OnEndDrag(null);
        Engine.Run(1);
        Assert.False(trash.transform.Find("Open").gameObject.activeSelf);
        Assert.True(trash.transform.Find("Close").gameObject.activeSelf);
    }

    [Fact]
    public void AutoDishKeepsADishOnItsStationAndUnlocksALockedPot()
    {
        StartHotpot(2);
        Assert.Equal("CookPositon", Find("PotStation1").transform.GetChild(0).name);
        // Within 1 s the station puts a FoodDish first among its children, and it does so again
        // within 1.1 s after that dish is destroyed.
        Engine.Run(1);
        Assert.Equal("FoodDish", Find("PotStation1").transform.GetChild(0).name);
        Object.Destroy(Find("PotStation1/FoodDish"));
        Engine.Run(1.1f);
        Assert.Equal("FoodDish", Find("PotStation1").transform.GetChild(0).name);

        var locked = Find("PotStation2");
        Assert.False(locked.transform.Find("Pot").GetComponent<BoxCollider2D>().enabled);
        // Enabling AutoDishManager on the locked station swaps its sprite to BakeUp and enables
        // its pot's collider on the next frame.
        locked.GetComponent<AutoDishManager>().enabled = true;
        Engine.Step();
        Assert.Equal("BakeUp", locked.GetComponent<Image>().sprite.name);
        Assert.True(locked.transform.Find("Pot").GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void PizzaInTheOvenBakesBehindTheDoorInHalfASecondThenServes()
    {
        StartHotpot(2);
        var oven = Find("BakePosition11");
        var pizza = new GameObject("Pizza");
        pizza.AddComponent<Image>();
        pizza.AddComponent<Animator>();
        pizza.AddComponent<DragToBake>();
        pizza.AddComponent<PiazzaCook>();
        // Parenting the pizza to the oven starts baking: it stays the first child, the door shows
        // Close and DragToBake is off. Half a second later the door opens and DragToCustorms is
        // added.
        pizza.transform.SetParent(oven.transform, false);
        Engine.Step();
        Assert.True(oven.transform.GetChild(0) == pizza.transform);
        Assert.True(oven.transform.Find("Close").gameObject.activeSelf);
        Assert.False(pizza.GetComponent<DragToBake>().enabled);
        Engine.Run(0.5f);
        Assert.True(oven.transform.Find("Open").gameObject.activeSelf);
        Assert.NotNull(pizza.GetComponent<DragToCustorms>());
        Assert.True(pizza.GetComponent<Animator>().enabled);
    }
}
