/*
 * Builds the hotpot kitchen scene in far larger units than the classic kitchen (Goals takes 100
 * here, 1 there). It shares its end panels and goal banner with ClassicScene through EndPanel and
 * Goals. Build creates the GameManager's MainManager2 first but fills its fields only at the end,
 * once the spawn points, customer prefab and coin spot exist. In between it places the top bar,
 * end panels, stand spots, trash, pot stations, plate slots, upgrade panel, drink machines, oven,
 * finger hints and the IngredientsClickController2.
 */
using UnityEngine;
using static Build;

/// <summary>
/// Scene "0", the hotpot kitchen every hotpot level uses. Customers stand at y 350 and above; the
/// kitchen lies below y 0, its pots above the plate slots so that a new plate's flight up from the
/// "Plate" button crosses no pot or trash. Scripts start in the order built: the manager first (it
/// seeds a first run's saved upgrades), the upgrade panel before the drinks machine, whose tier it sets.
/// </summary>
public static class HotpotScene
{
    public static void Build()
    {
        var manager = Add<MainManager2>(Obj("GameManager", null, 0, 2500));
        Obj("Canvas", null, 0, 0, "Finish");
        var ui = Obj("UI", null, 0, 2000);
        var bar = MainScene.TopBar();
        Add<StoreBtn>(bar);
        MainScene.SoundSwitches(bar, 0);

        var main = Obj("MainManager", null, 3000, 0);
        EndPanel<GameOverPanelManager2>(main, "GameFail", false);
        EndPanel<GameOverPanelManager2>(main, "GameSuccess", true);
        Obj("MoneyCat", main, 0, 200, active: false);

        // With unit 100 the banner is at y 1500, the coin line at (-600, 1200) with stars at x 50,
        // 100 and 150, and the "+N" spot at (-600, 1300).
        var coinsAdd = Goals(100);

        var people = Obj("PeopleNumber", null, 600, 1200);
        Label("Text", people);
        var appear1 = Obj("NpcAppearPosition1", null, -2000, 600);
        var appear2 = Obj("NpcAppearPosition2", null, 2000, 600);
        // x = i*300-750 puts the four stand spots at -450, -150, 150 and 450.
        for (int i = 1; i <= 4; i++) Obj("" + i, null, i * 300 - 750, 350, "NpcStandPos");

        var trash = Picture("TrashPosition", null, 1200, -800);
        Collider(trash);
        Add<TrashAni>(trash);
        Obj("Open", trash, active: false);
        Obj("Close", trash);

        Add<admobdemo>(Obj("ADObj", null, 0, 3000, "ADObj"));
        Obj("ADPos", null, 0, 3100, "ADPos");

        var pots = new GameObject[3];
        // Stations sit at x -400, 0 and 400; only the first is unlocked.
        for (int i = 0; i < 3; i++) pots[i] = PotStation(i);
        var plates = Obj("PlatePosition", null, -900, -400, "PlatePosition");
        var slots = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            // Plate1..Plate6 step 150 from PlatePosition's (-900, -400), reaching world x -150;
            // every slot but the first carries a Lock picture.
            slots[i] = Button("Plate" + (i + 1), plates, i * 150, 0);
            Add<DragToBake>(slots[i]);
            if (i > 0) Picture("Lock", slots[i]);
        }

        // Built after the pots because the upgrade panel is handed the two locked stations,
        // pots[1] and pots[2].
        MachineUp(main, pots);

        var coal = Picture("CoalMachine", null, 900, -1300, "Food/Coal1", tag: "CoalMachine");
        var machine = Add<CoalMachine2>(coal);
        var click = Add<CoalMachineClick>(coal);
        coal.AddComponent<UnityEngine.UI.Button>().onClick.AddPersistentListener(click, "Click");
        string[] bottles = { "CoalBottleL11", "CoalBottleL21", "CoalBottleL22", "CoalBottleL31", "CoalBottleL32", "CoalBottleL33" };
        // Bottles sit at local x -400 to 350 in steps of 150.
        for (int i = 0; i < bottles.Length; i++) Obj(bottles[i], coal, i * 150 - 400, 200);

        var ice = Obj("IceMachine", null, -1200, -1300);
        Add<UnityEngine.UI.Button>(ice).onClick.AddPersistentListener(Add<IceAni>(ice), "StartIce");
        Add<DG.Tweening.DOTweenAnimation>(Obj("1", ice, -50, 0));
        Add<DG.Tweening.DOTweenAnimation>(Obj("2", ice, 50, 0));

        var juice = Button("JuiceMachine", null, -200, -1300);
        var juiceManager = Add<JuiceManager>(juice);
        juice.GetComponent<UnityEngine.UI.Button>().onClick.AddPersistentListener(juiceManager, "ClickStart");
        Add<DG.Tweening.DOTweenAnimation>(Picture("Bottle", juice, 0, 100, "Food/Water"));

        var bake = Obj("BakePosition", null, 2000, -1300, "BakePosition");
        var oven = Obj("BakePosition11", bake);
        Collider(oven);
        Add<OpenBakeDoor>(oven);
        Obj("Open", oven, active: false);
        Obj("Close", oven);
        Obj("WramPot", null, 2000, -1600, "WramPot");

        var finger = Obj("Finger", null, 0, -2500);
        Add<FingerClick>(finger);
        Obj("Finger1", finger);
        foreach (var hint in new[] { "Finger2", "Finger3", "fly", "Wait", "fly2", "Fly1" }) Obj(hint, finger, active: false);

        var ingredients = Obj("Ingredients", null, 0, -2000);
        Add<AudioSource>(ingredients);
        var controller = Add<IngredientsClickController2>(ingredients);
        string[] buttons = { "Plate1", "Plate2", "Plate3", "Menu", "a2", "a3", "b2", "b1", "a1", "b3", "c3", "c2", "c1", "Plate", "HelpBtn" };
        controller.Ingredients = new GameObject[buttons.Length];
        for (int i = 0; i < buttons.Length; i++)
            controller.Ingredients[i] = i < 3 ? slots[i] : Button(buttons[i], ingredients, i * 120 - 900, 0);
        // Adds the translated "Text" label to the Menu button at index 3.
        Translated(controller.Ingredients[3], "Menu");
        // PlatePosition gets all six slots, so Plate1..Plate3 are in both arrays.
        controller.PlatePosition = slots;

        manager.NpcAppearPos = new[] { appear1, appear2 };
        manager.Npc = Many(Customers.Customer(Customers.ClassicOrders()), 14);
        manager.AddCoinsNumberPos = coinsAdd;
    }

    /// <summary>The start banner with the goal, the coin line with its stars, the "+N" spot (unit: layout scale).</summary>
    public static GameObject Goals(float unit)
    {
        var start = Obj("StartPoint", null, 0, 15 * unit, "StartPoint");
        Add<StartCoinsGoals>(start, false);
        // Zero gravity keeps the banner's Rigidbody2D from falling.
        start.AddComponent<Rigidbody2D>().gravityScale = 0;
        Label("CoinsGoal", start);
        var line = Picture("CoinsLine", null, -6 * unit, 12 * unit, "CoinsLine", tag: "CoinsLine");
        // Fill starts at 0, so the coin line begins empty.
        line.GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
        Label("Text", line);
        for (int i = 1; i <= 3; i++) Picture("star" + i, line, i * unit / 2, 0, "Upgrade/Gray");
        return Obj("AddCoinsNumberPos", null, -6 * unit, 13 * unit);
    }

    /// <summary>A pot station: the first sibling is its dish (or "CookPositon" when it has none).</summary>
    static GameObject PotStation(int i)
    {
        // Only station 0 starts unlocked; a locked one gets the "(2)" sprite, and its
        // AutoDishManager and pot collider start disabled.
        bool locked = i > 0;
        var station = Picture("PotStation" + (i + 1), null, i * 400 - 400, -200, locked ? "Food/huoguo1(2)" : "Food/huoguo1");
        Add<AutoDishManager>(station, !locked);
        // CookPositon is made before Pot, so it is the station's first child.
        Obj("CookPositon", station);
        var pot = Obj("Pot", station, 0, 0);
        Collider(pot, 100, 100, !locked);
        Add<FoodCook>(pot);
        Obj("PotAni", pot, active: false);
        Obj("PotAni3", pot, active: false);
        return station;
    }

    /// <summary>An end panel ("GameFail" or "GameSuccess"): its buttons, and on success the results (T).</summary>
    public static void EndPanel<T>(GameObject main, string name, bool success) where T : Top
    {
        // The panel starts inactive; its three buttons are all placed at y -200.
        var panel = Obj(name, main, 0, 0, active: false);
        Add<AudioSource>(panel, false);
        Add<MenuBtn8>(panel);
        foreach (var button in new[] { "Restart", "MainMenuPanel", "Upgrade" }) Button(button, panel, 0, -200);
        // A fail panel ends here with only its buttons; only the success panel gets T and the
        // result labels.
        if (!success) return;
        Add<T>(panel);
        Label("Text1", Obj("Serivce", panel));
        Label("Text1", Obj("NotService", panel));
        Label("EarnNumber", panel);
        Label("Current Balance Number", panel);
        Label("Text", Obj("Earn", panel));
        Label("Text", Obj("Tips", panel));
        // Stars "star1".."star3" each hold a hidden "star11", "star22" or "star33".
        for (int i = 1; i <= 3; i++) Obj("star" + i + i, Obj("star" + i, panel), active: false);
        foreach (var sprite in new[] { "next", "retry" })
        {
            var g = Obj(sprite, panel, 0, -400);
            Add<MadLevelManager.MadSprite>(g);
            Add<MadLevelManager.nextTest>(g);
        }
    }

    /// <summary>The upgrade panel "MachineUp" (MenuBtn8) with its pictures, prices and stars.</summary>
    static void MachineUp(GameObject main, GameObject[] pots)
    {
        var up = Obj("MachineUp", main, 0, 600);
        Add<AudioSource>(up);
        // MenuBtn8's Pot field gets the two locked pot stations.
        Add<MenuBtn8>(up).Pot = new[] { pots[1], pots[2] };
        Picture("WillUpPic", up);
        Label("UpCoinsNumber", up);
        Label("UpDiamondsNumber", up);
        Add<PlayAni>(Button("Close", up));
        Button("UpBtn", up);
        Button("Descrption", up);
        var panel = Obj("Panel", Obj("UpPanel", up));
        foreach (var item in new[] { "CoalMachineUp", "BeefFryingPan", "TableLock", "SweetPot", "WramingPot", "IfBakeBad", "IcePowder", "BunPos" })
        {
            var b = Button(item, panel);
            // Each upgrade button has five stars, each with a hidden "s" marker.
            for (int i = 1; i <= 5; i++) Obj("s", Obj("star" + i, b), active: false);
        }
    }
}
