/*
 * Drives the tutorial scenes through the GameTest helpers and checks hints, pause state, coins and
 * panels after each simulated player action. The first test plays hotpot level 1 from the plate to
 * the success panel. The second and third step the classic "Level 1" tutorial and read progress
 * from FingerClick.change. The last checks that no tutorial objects exist on other levels.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
    /// <summary>
    /// The null-conditional makes a missing hint count as hidden instead of throwing, and
    /// activeInHierarchy also treats a hint under an inactive parent as hidden.
    /// </summary>
    static bool Shown(string hint) { return Find("Finger/" + hint)?.activeInHierarchy == true; }

    [Fact]
    public void HotpotLevelOneWalksThePlayerFromThePlateToTheSuccessPanel()
    {
        var manager = StartHotpot(1);
        Assert.True(Shown("Finger1"));
        Click("Plate");
        Assert.True(Shown("Finger2") && !Shown("Finger1"));
        Assert.False(Find("b3").GetComponent<UnityEngine.UI.Button>().enabled);
        Click("a1");
        Click("a1");
        Assert.True(Shown("Finger3") && !Shown("Finger2"));
        Assert.True(Find("b3").GetComponent<UnityEngine.UI.Button>().enabled);
        Click("a2");
        Click("a2");
        Assert.True(Shown("fly"));
        Engine.Run(4.1f);
        Assert.False(Shown("fly"));

        RunUntil(() => Top.PuaseGame, 10, "the first customer orders and the game pauses");
        // One more frame passes after the pause before the order's first child is read.
        Engine.Step();
        Assert.Equal("0011", Find("3/Npc(Clone)/LastImage/DishOrder(Clone)/Order").transform.GetChild(0).name);
        Drag("Plate1", "PotStation1/Pot");
        Engine.Run(1);
        Assert.True(Shown("Wait"));
        Engine.Run(6);
        Assert.True(Shown("fly2") && !Shown("Wait"));
        Engine.Run(2);
        Drag("PotStation1/FoodDish", "3/Npc(Clone)");
        Engine.Run(1);
        Assert.False(Top.PuaseGame);
        Assert.Equal(20 + manager.TipCoins, manager.coins);

        RunUntil(() => Shown("Fly1"), 30, "the last customer orders tea");
        Assert.True(Top.PuaseGame);
        Engine.Run(8);
        Drag("CoalBottleL11/Tea(Clone)", "3/Npc(Clone)");
        RunUntil(() => Find("MainManager/GameSuccess") != null && Find("MainManager/GameSuccess").activeSelf, 10, "the level succeeds");
        Assert.Equal(27 + manager.TipCoins, manager.coins);
    }

    [Fact]
    public void ClassicTutorialStepsTheFingerToTheTip()
    {
        Host.Load("Level 1");
        Assert.NotNull(Find("TutorialPanel"));
        Click("Button1");
        var finger = Find("Test/Finger").GetComponent<FingerClick>();
        Click("Test/Beaf");
        Assert.Equal(1, finger.change);
        Click("Beaf1");
        Assert.Equal(2, finger.change);
        Drag("Test/ReadyBeaf(Clone)", "Test/Plate(Clone)");
        Assert.Equal(3, finger.change);
        Drag("Test/Noodle(Clone)", "Test/Noodle");
        Assert.Equal(4, finger.change);
        Drag("Test/CoalMachine/Bottle/Coal", "Test/NpcTest/Coal");
        Assert.Equal(5, finger.change);
        Assert.False(Find("Test/NpcTest").activeSelf);
        Click("Test/TipCoins");
        Assert.NotNull(Find("Test/Complate(Clone)"));
        Click("Test/Button");
        Assert.Null(Find("Button1"));
        Assert.NotNull(Find("MainManager"));
    }

    [Fact]
    public void FingerFollowsItsContainersAndLoopsFromStartToEnd()
    {
        Host.Load("Level 1");
        Click("Button1");
        var hand = Find("Finger/Hand").transform;
        float startX = Find("FingerStart").transform.position.x, endX = Find("FingerEnd").transform.position.x;
        Engine.Run(1.9f);
        // With FingerStart at x 0 and FingerEnd at x 10, the hand is past 9 at 1.9 s and back
        // under 2 at 2.1 s, so it jumps back to the start between those times.
        Assert.True(hand.position.x > startX + (endX - startX) * 0.9f);
        Engine.Run(0.2f);
        Assert.True(hand.position.x < startX + (endX - startX) * 0.2f);

        var finger = Find("Test/Finger").GetComponent<FingerClick>();
        var tray = Find("Test/Tray").transform;
        // Adding "xa(Clone)" under the tray moves change to 2, and "xad(Clone)" moves it to 4.
        new GameObject("xa(Clone)").transform.SetParent(tray);
        Engine.Step();
        Assert.Equal(2, finger.change);
        var xad = new GameObject("xad(Clone)");
        xad.transform.SetParent(tray);
        Engine.Step();
        Assert.Equal(4, finger.change);
        Object.Destroy(Find("Test/Tray/xa(Clone)"));
        Object.Destroy(xad);
        // Object.Destroy only takes effect at the end of the frame, so time must run before change
        // reaches 5 and the tray is hidden.
        Engine.Run(0.1f);
        Assert.Equal(5, finger.change);
        Assert.False(tray.gameObject.activeSelf);
        Object.Destroy(Find("Test/Order/Item"));
        Engine.Run(0.1f);
        Assert.Equal(6, finger.change);

    }

    [Fact]
    public void TutorialsAreGoneOnAnyOtherLevel()
    {
        StartHotpot(2);
        Engine.Step();
        // Level 2 of the hotpot mode has no Finger object, and the classic "Level 2" has no
        // TutorialPanel while its UpPanelManager tween stays enabled.
        Assert.Null(Find("Finger"));
        Host.Load("Level 2");
        Engine.Step();
        Assert.Null(Find("TutorialPanel"));
        Assert.True(Find("UpPanelManager").GetComponent<DG.Tweening.DOTweenAnimation>().enabled);
    }
}
