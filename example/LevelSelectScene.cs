using UnityEngine;
using static Build;

/// <summary>Level select: a button per hotpot level (its "Text" holds the number) and Back.</summary>
public static class LevelSelectScene
{
    public static void Build()
    {
        var levels = Obj("Levels");
        for (int i = 1; i <= 40; i++)
        {
            var button = Button("Level" + i, levels, (i - 1) % 8 * 150, -(i - 1) / 8 * 150);
            button.GetComponent<UnityEngine.UI.Button>().onClick.AddPersistentListener(Add<NowLevel>(button), "LevelClick");
            Label("Text", button, "" + i);
        }
        var back = Button("Back", null, -900, 900);
        back.GetComponent<UnityEngine.UI.Button>().onClick.AddPersistentListener(Add<Backto>(back), "Click");
    }
}
