/*
 * Builds the classic kitchen scene in one pass, parents before children. Build first lays down the
 * end panels, upgrade stations and tutorial under MainManager. It then adds the goal banner,
 * readouts, customer spawn and stand spots, the kitchen props, and the IngredientsClickController
 * with its slot arrays and buttons. Last comes the GameManager's MainManager, which is given
 * objects built earlier. Slots, TestButton and Item are small builders that Build, Stations and
 * Tutorial repeat.
 */
using UnityEngine;
using static Build;

/// <summary>
/// Scene "Level", the classic kitchen every classic level ("Level N") uses. Its customers walk 0.1
/// a frame, so this kitchen is laid out in small units: stand spots at y 3, the kitchen below y 0.
/// </summary>
public static class ClassicScene
{
    public static void Build()
    {
        Obj("Canvas", null, 0, 0, "Finish");
        var main = Obj("MainManager", null, 30, 0);
        HotpotScene.EndPanel<GameOverPanelManager>(main, "GameFail", false);
        HotpotScene.EndPanel<GameOverPanelManager>(main, "GameSuccess", true);
        Stations(main);
        Tutorial(main);

        // With unit 1 the banner sits at y 15, the coin line at (-6, 12) with stars at x 0.5, 1
        // and 1.5, and the returned "+N" spot at (-6, 13).
        var coinsAdd = HotpotScene.Goals(1);
        var xp = Obj("XpNumber", null, -3, 12);
        Picture("xpLine", xp);
        Label("xpNumber", xp);
        Label("xpLevel", xp);
        Label("Text", Obj("PeopleNumber", null, 6, 12));

        var appear1 = Obj("NpcAppearPosition1", null, 9, 3);
        var appear2 = Obj("NpcAppearPosition2", null, -9, 3);
        // Stand spots "1" to "4" sit at x = i*2-5, that is -3, -1, 1 and 3, all at y 3.
        for (int i = 1; i <= 4; i++) Obj("" + i, null, i * 2 - 5, 3, "NpcStandPos");
        Collider(Picture("TrashPosition", null, 8, -8), 1, 1);

        var food = Obj("IngredientsPosition", null, 0, -6);
        foreach (var name in new[] { "Egg", "Doughnut", "Onion", "Cucumber", "Tomato" }) Picture(name, food, active: false);
        Obj("Bun1", Obj("BunPos", null, 4, -6, "BunPos"), active: false);
        Obj("SweetBakePosition1", Obj("BakePosition", null, -4, -6, "BakePosition"), active: false);
        Obj("Lock", Obj("WramPot1", Obj("WramPot", null, 6, -6, "WramPot")));
        Obj("ChipsMachine", null, 8, -6);
        var coal = Picture("CoalMachine", null, -8, -6, "Food/Coal1");
        foreach (var bottle in new[] { "CoalBottleL11", "CoalBottleL21", "CoalBottleL22", "CoalBottleL31", "CoalBottleL32", "CoalBottleL33" })
            Obj(bottle, coal);

        var plates = Obj("PlatePosition", null, 0, -3, "PlatePosition");
        Obj("Lock", plates);
        var ingredients = Obj("Ingredients", null, 0, -9);
        Add<AudioSource>(ingredients);
        var controller = Add<IngredientsClickController>(ingredients);
        // Each slot array is built under PlatePosition with Slots, so BeafPosition1..4 sit at
        // local x 0 to 3 and each holds a "Grill".
        controller.BeafPosition = Slots("BeafPosition", plates, "Grill", 4);
        controller.DoughnutPosition = Slots("Doughnut", plates, "Tray", 4);
        Obj("Lock", controller.DoughnutPosition[0]);
        // Plate and beef-plate slots hold nothing; like every Slots call they start at local x 0,
        // so they overlap the grill and tray slots.
        controller.PlatePosition = Slots("PlateSlot", plates, null, 3);
        controller.BeafPlatePositon = Slots("BeafPlate", plates, null, 3);
        string[] buttons = { "Beaf", "Doughnut", "Plate1", "Plate", "Menu", "Tomato", "Bun2", "Bun3", "NotHumburger", "Lettuce", "Sugar" };
        controller.Ingredients = new GameObject[buttons.Length];
        // Each button's index in the controller's Ingredients matches its place in the names list,
        // and its x is i - 5, so the 11 buttons run from -5 to 5.
        for (int i = 0; i < buttons.Length; i++) controller.Ingredients[i] = Button(buttons[i], ingredients, i - 5, 0);

        Add<DestroyCoins>(Obj("DestroyCoins"));
        var gm = Obj("GameManager", null, 0, 20);
        var manager = Add<MainManager>(gm);
        manager.NpcAppearPos = new[] { appear1, appear2 };
        // 14 references to one customer prefab whose NpcMove orders come from the 29 classic order
        // pictures.
        manager.Npc = Many(Customers.Customer(Customers.ClassicOrders()), 14);
        manager.AddCoinsNumberPos = coinsAdd;
    }

    /// <summary>Slots "NAME1".."NAMEn" under the parent, each holding one child named as given.</summary>
    static GameObject[] Slots(string name, GameObject parent, string holds, int count)
    {
        var slots = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            // Slot numbers start at 1 while x starts at 0: the third slot is "NAME3" at local x 2.
            slots[i] = Obj(name + (i + 1), parent, i, 0);
            if (holds != null) Obj(holds, slots[i]);
        }
        return slots;
    }

    /// <summary>The upgrade stations that LockLevel unlocks by argument; it then enables the menu.</summary>
    static void Stations(GameObject main)
    {
        var upPanel = Obj("UpPanelManager", main, 0, 5);
        // The tween and MenuBtn8 are added disabled; each station object below gets one "Lock"
        // child.
        Add<DG.Tweening.DOTweenAnimation>(upPanel, false);
        var stations = Obj("Stations", upPanel);
        Add<MenuBtn8>(stations, false);
        Add<AudioSource>(stations);
        Add<LockLevel>(stations);
        foreach (var station in new[] { "SweetPot", "TableLock", "WarmingPot", "BunPos", "ChipDisc" })
            Obj("Lock", Obj(station, stations));
    }

    /// <summary>
    /// The tutorial panel: TEST on its buttons (it stays on level 1 only); "Button1" opens "Test"
    /// (TestManager) with its finger, the items to click and drag (coaladd) and their targets.
    /// </summary>
    static void Tutorial(GameObject main)
    {
        var panel = Obj("TutorialPanel", main, 0, -10);
        var button1 = TestButton("Button1", panel);
        TestButton("Close", panel);
        // Test is a child of Button1 and starts inactive, so everything built under it stays
        // hidden until it is activated.
        var test = Obj("Test", button1, 0, 0, active: false);
        TestButton("Button", test);
        Add<TestManager>(test);
        var finger = Obj("Finger", test, 0, 5);
        Add<FingerClick>(finger);
        var hand = Add<FingerMove>(Picture("Hand", finger));
        hand.start = Obj("FingerStart", test, 0, 6);
        hand.end = Obj("FingerEnd", test, 4, 6);
        Button("Beaf", test, -3, 0);
        Button("Beaf1", test, -6, 0).SetActive(false);
        Item("ReadyBeaf(Clone)", test, 0, 3, true);
        Item("Plate(Clone)", test, 3, 3, false);
        Item("Noodle(Clone)", test, 0, -3, true);
        // Item builds hidden objects; this call turns the picture back on, so it shows as soon as
        // Test does.
        Item("Noodle", test, 3, -3, false).SetActive(true);
        var coal = Obj("CoalMachine", test, 6, 3, active: false);
        // The coal is active itself but sits under the inactive CoalMachine, so it stays hidden
        // until that machine is activated too.
        Item("Coal", Obj("Bottle", coal), 0, 0, true).SetActive(true);
        Item("Coal", Obj("NpcTest", test, 6, 6), 0, 0, false).SetActive(true);
        Button("TipCoins", test, 9, 0).SetActive(false);
        Add<ChildCount>(Obj("Order", test, 9, 3)).finger = finger;
        Obj("Item", Find(test, "Order"));
        var tray = Add<ChildName>(Obj("Tray", test, 9, 6));
        tray.finger = finger;
        tray.coal = coal;
    }

    /// <summary>A tutorial button whose click calls its TEST.</summary>
    static GameObject TestButton(string name, GameObject parent)
    {
        // The x offset is the name's length: "Button1" lands at 7, "Close" at 5, "Button" at 6.
        var b = Button(name, parent, name.Length, 0);
        // Add<TEST> runs as the argument is evaluated, so the component exists before its "click"
        // method is registered as a persistent listener.
        b.GetComponent<UnityEngine.UI.Button>().onClick.AddPersistentListener(Add<TEST>(b), "click");
        return b;
    }

    /// <summary>
    /// The path is relative to the parent; it is only called for a child that was just built.
    /// </summary>
    static GameObject Find(GameObject parent, string path) { return parent.transform.Find(path).gameObject; }

    /// <summary>A tutorial item with a small trigger: hidden until its step, draggable when given coaladd.</summary>
    static GameObject Item(string name, GameObject parent, float x, float y, bool draggable)
    {
        var item = Picture(name, parent, x, y, active: false);
        Collider(item, 1, 1);
        if (draggable) Add<coaladd>(item);
        return item;
    }
}
