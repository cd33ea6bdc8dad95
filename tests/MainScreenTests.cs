/*
 * Loads the "Main" scene from different PlayerPrefs states and checks what its start code seeds
 * and shows. It also covers how the top bar redraws on request, what the music, sound, store and
 * play buttons do, the diamond-for-plays trade and the level-up reward panel. Tests change
 * PlayerPrefs between Host.Load calls so that each load starts from a first-run, same-day or
 * new-day state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainScreenTests : GameTest
{
    [Fact]
    public void StartSeedsAFirstRunAndResetsPlayTimesOnANewDay()
    {
        // Empty PlayerPrefs make this a first run: upgrade keys are seeded at level 1, five plays
        // are granted for today, and ice powder level 1 gives SaveIcePowder 3.
        Host.Load("Main");
        Assert.Equal("SaveColdTea1", PlayerPrefs.GetString("SaveColdTea"));
        Assert.Equal("BakBad", PlayerPrefs.GetString("IfBakeBad"));
        Assert.Equal(3, Top.SaveIcePowder);
        Assert.Equal(5, PlayerPrefs.GetInt("PlayTimes"));
        Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("NowDay"));
        Assert.Equal("5", TextOf("PlayTimes"));
        Assert.Equal("0/50", TextOf("XpNumber/xpNumber"));

        // On the same day the saved play count is kept, and ice powder level 2 gives SaveIcePowder
        // 1.
        PlayerPrefs.SetInt("PlayTimes", 2);
        PlayerPrefs.SetString("SaveIcePowderLevel", "SaveIcePowderLevel2");
        Host.Load("Main");
        Assert.Equal("2", TextOf("PlayTimes"));
        Assert.Equal(1, Top.SaveIcePowder);

        PlayerPrefs.SetInt("PlayTimes", 2);
        // A stored day and month of yesterday count as a new day, so plays reset to 5.
        PlayerPrefs.SetInt("NowDay", DateTime.Now.AddDays(-1).Day);
        PlayerPrefs.SetInt("NowMonth", DateTime.Now.AddDays(-1).Month);
        Host.Load("Main");
        Assert.Equal(5, PlayerPrefs.GetInt("PlayTimes"));

        StartHotpot(2);
        Assert.NotNull(Find("ADPos"));
        // NoAd set to 1 removes ADPos; the test runs one extra frame before checking.
        PlayerPrefs.SetInt("NoAd", 1);
        StartHotpot(2);
        Engine.Step();
        Assert.Null(Find("ADPos"));
    }

    [Fact]
    public void TopBarShowsSavedBalancesAndXpAndRedrawsWithTheSameNeed()
    {
        Host.Load("Main");
        Assert.Equal("0", TextOf("CoinsNumber/Text"));
        Assert.Equal("0", TextOf("Diamond/Text"));
        PlayerPrefs.SetFloat("TotalCoins", 120);
        PlayerPrefs.SetFloat("Diamond", 7);
        PlayerPrefs.SetFloat("xp", 35);
        PlayerPrefs.SetFloat("level", 1);
        Host.Load("Main");
        Assert.Equal("120", TextOf("CoinsNumber/Text"));
        Assert.Equal("7", TextOf("Diamond/Text"));
        Assert.Equal("35/50", TextOf("xpNumber"));
        // 35 out of a need of 50 fills the xp bar to 0.7, checked to three decimals.
        Assert.Equal(0.7f, Find("xpLine").GetComponent<Image>().fillAmount, 3);
        PlayerPrefs.SetFloat("TotalCoins", 90);
        PlayerPrefs.SetFloat("xp", 40);
        var bar = Find("UI (1)").GetComponent<MainUIData>();
        // UpdateUI makes the bar redraw from PlayerPrefs on the next frame and is then cleared;
        // 40/50 gives 0.8 with the need unchanged.
        bar.UpdateUI = true;
        Engine.Step();
        Assert.Equal("40/50", TextOf("xpNumber"));
        Assert.Equal(0.8f, Find("xpLine").GetComponent<Image>().fillAmount, 3);
        Assert.Equal("90", TextOf("CoinsNumber/Text"));
        Assert.False(bar.UpdateUI);
    }

    [Fact]
    public void StoreButtonsSwitchMusicAndSoundOpenOneBuyPanelAndPlay()
    {
        Host.Load("Main");
        Click("Music");
        Assert.False(Find("BgAudio").activeSelf);
        Assert.True(Find("Music/Off").GetComponent<Image>().enabled);
        Click("Music");
        Assert.True(Find("BgAudio").activeSelf);
        Assert.False(Find("Music/Off").GetComponent<Image>().enabled);

        Click("AddCoins");
        Assert.NotNull(Find("BtnClickAudio(Clone)"));
        // With sound off, a button click adds no BtnClickAudio clone, and AddDiamond still opens
        // exactly one Buy panel.
        Click("Sound");
        Assert.False(Top.SoundOpen);
        int sounds = Sounds();
        Click("AddDiamond");
        Assert.Equal(sounds, Sounds());
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Buy(Clone)");
        Click("Buy(Clone)/btn1");
        Click("Buy(Clone)/Close");
        Assert.Null(Find("Buy(Clone)"));
        Click("Play2");
        Assert.Equal("LevelSelect", Engine.currentScene);
    }

    /// <summary>
    /// Counts the active BtnClickAudio clones among untagged objects.
    /// </summary>
    static int Sounds() { return Array.FindAll(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "BtnClickAudio(Clone)").Length; }

    [Fact]
    public void BuyPowerTradesFiveDiamondsForFivePlaysOrOpensTheDiamondStore()
    {
        PlayerPrefs.SetFloat("Diamond", 7);
        PlayerPrefs.SetInt("NowDay", DateTime.Now.Day);
        PlayerPrefs.SetInt("NowMonth", DateTime.Now.Month);
        Host.Load("Main");
        // Seven diamonds cover the price of 5, leaving 2 and setting plays to 5, and the CantPlay
        // panel closes.
        Click("CantPlay/Buy");
        Assert.Equal(2, PlayerPrefs.GetFloat("Diamond"));
        Assert.Equal("2", TextOf("Diamond/Text"));
        Assert.Equal(5, PlayerPrefs.GetInt("PlayTimes"));
        Assert.Equal("5", TextOf("PlayTimes"));
        Assert.Null(Find("CantPlay"));

        Host.Load("Main");
        // With 2 diamonds, under the price, Buy opens the diamond store instead and takes nothing.
        Click("CantPlay/Buy");
        Assert.NotNull(Find("MainUI/DiamondStorePanel(Clone)"));
        Assert.Null(Find("CantPlay"));
        Assert.Equal(2, PlayerPrefs.GetFloat("Diamond"));
        Click("DiamondStorePanel(Clone)/Close");
        Assert.Null(Find("DiamondStorePanel(Clone)"));
        Host.Load("Main");
        Click("CantPlay/Ok");
        Assert.Null(Find("CantPlay"));
    }

    [Fact]
    public void LevelUpPanelGivesCoinsAndDiamondsShowsLevelUpAndGoes()
    {
        StartHotpot(2);
        PlayerPrefs.SetFloat("TotalCoins", 50);
        var panel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/UIPrefab/LevelUpPanel", typeof(GameObject)));
        // Once it runs, the panel grants 100 coins and 2 diamonds on its first frame, shows
        // LevelUp after 0.3 s, hides it by 3.3 s and is destroyed by 6.3 s.
        panel.GetComponent<Image>().fillAmount = 0;
        Engine.Step();
        Assert.Equal(150, PlayerPrefs.GetFloat("TotalCoins"));
        Assert.Equal(2, PlayerPrefs.GetFloat("Diamond"));
        Assert.False(panel.transform.Find("LevelUp").gameObject.activeSelf);
        Engine.Run(0.3f);
        Assert.True(panel.transform.Find("LevelUp").gameObject.activeSelf);
        Engine.Run(3);
        Assert.False(panel.transform.Find("LevelUp").gameObject.activeSelf);
        Engine.Run(3);
        Assert.True(panel == null);
    }
}
