/*
 * Builds the main menu scene in a set order. The out-of-plays panel comes first, then the
 * background audio and the UI with its sound switches, currency and play buttons and play-time
 * label. The top bar, the seven-day sign-in panel and the side menu follow. SoundSwitches and
 * TopBar are public so HotpotScene builds the same bar and switches.
 */
using UnityEngine;
using static Build;

/// <summary>The main menu: store buttons, top bar, daily sign-in, side menu, play times.</summary>
public static class MainScene
{
    public static void Build()
    {
        // Built first: BuyPower runs Top's Start, which seeds a first run and today's play times.
        var cantPlay = Obj("CantPlay", null, 0, -1500);
        Translated(cantPlay, "Out of plays");
        var buy = Button("Buy", cantPlay, -100, 0);
        buy.GetComponent<UnityEngine.UI.Button>().onClick.AddPersistentListener(Add<BuyPower>(buy), "ClickBuy");
        var ok = Button("Ok", cantPlay, 100, 0);
        // Each of the two buttons gets its own BuyPower, one wired to ClickBuy and the other to
        // ClickOk.
        ok.GetComponent<UnityEngine.UI.Button>().onClick.AddPersistentListener(Add<BuyPower>(ok), "ClickOk");
        Translated(ok, "Ok");

        var music = Obj("BgAudio", null, 0, 0, "BgAudio");
        Add<AudioSource>(music);
        Add<DontDestory>(music);

        var ui = Obj("UI", null, 0, 0);
        Add<StoreBtn>(ui);
        Obj("MainUI", ui, 0, 0, "MainUI");
        SoundSwitches(ui, 800);
        Button("AddCoins", ui, -400, 800);
        Button("AddDiamond", ui, -200, 800);
        Translated(Button("Play1", ui, 0, -200), "Play");
        Button("Play2", ui, 0, -400);
        Label("PlayTimes", ui, "", 200, 800, "PlayTimes").gameObject.AddComponent<DisplayPlayTime>();

        TopBar();

        var sign = Obj("SignPanel", null, 0, 0);
        var signManager = Add<SignPanelManager>(sign);
        signManager.signPanel = new GameObject[14];
        for (int day = 1; day <= 7; day++)
        {
            var panel = Obj("Panel" + day, sign, day * 200 - 800, 0);
            Obj("Unlock", panel, 0, 0, active: false);
            // Day d fills signPanel[2d-2] with its "Taken" marker and [2d-1] with its "Cover",
            // e.g. day 3 uses 4 and 5; panels sit at x = d*200-800, from -600 to 600.
            signManager.signPanel[2 * day - 2] = Obj("Taken", panel, 0, 0, active: false);
            signManager.signPanel[2 * day - 1] = Obj("Cover", panel, 0, 0);
        }
        // Passing a target wires the click to that SignPanelManager method.
        Button("GetSign", sign, 0, -200, signManager, "GetSign");
        Button("Close", sign, 0, -400, signManager, "close");

        var side = Button("SideMenu", null, 900, 0);
        var links = Add<pinglun>(side);
        side.GetComponent<UnityEngine.UI.Button>().onClick.AddPersistentListener(links, "Ani");
        links.signPanel = sign;
        var fold = Obj("Ani", side, 0, -200);
        string[] methods = { "click", "click1", "click2", "RemoveAd", "sign", "Restore" };
        // Each fold button is named after the pinglun method it calls and steps 100 down, from y 0
        // to -500.
        for (int i = 0; i < methods.Length; i++) Button(methods[i], fold, 0, -100 * i, links, methods[i]);

    }

    /// <summary>The "Music" and "Sound" buttons, each with its off marker (tagged as the button).</summary>
    public static void SoundSwitches(GameObject parent, float y)
    {
        foreach (var name in new[] { "Music", "Sound" })
            Picture("Off", Button(name, parent, name == "Music" ? -800 : -600, y), tag: name);
    }

    /// <summary>"UI (1)": balances and XP (MainUIData) with music and sound switches (StoreBtn).</summary>
    public static GameObject TopBar()
    {
        var bar = Obj("UI (1)", null, 0, 1000);
        Add<MainUIData>(bar);
        Label("Text", Obj("Diamond", bar, 200, 0), "", 0, 0, "UpdateDiamonds");
        Label("Text", Obj("CoinsNumber", bar, 0, 0), "", 0, 0, "UpdateCoins");
        var xp = Obj("XpNumber", bar, -300, 0);
        Picture("xpLine", xp);
        // Initial texts: 0/50 experience and level 1.
        Label("xpNumber", xp, "0/50");
        Label("xpLevel", xp, "1");
        return bar;
    }
}
