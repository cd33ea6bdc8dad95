/*
 * Shows the player's saved coins, diamonds, experience and level on the main screen. Start reads
 * each value from PlayerPrefs into the static fields on Top and writes it to child Text and Image
 * objects. Update repeats the same reads only when another script sets UpdateUI to true, then
 * clears the flag, so one request gives one refresh. PlayerPrefs is what gets shown: a value
 * changed on Top but not saved is overwritten on the next refresh.
 */
using UnityEngine;
using UnityEngine.UI;



public class MainUIData : Top
{
    MainManager MainData;
    Transform EarnText; 
    Transform TipsText;
    Transform CurrrntText;
    Transform BalanceText;
    Transform ServiceText;
    Transform LoseText;
    Transform Diamond;
    Transform CoinsNumber;
    Transform XpNumber;
    public bool UpdateUI;
    private float nowLevelXp;
    void Awake()
    {
        

    }
    void Start()
    {
        // Each display is a direct child found by name; its number goes into the first Text found
        // on it or beneath it.
        Diamond = transform.Find("Diamond");
        CoinsNumber = transform.Find("CoinsNumber");
        XpNumber = transform.Find("XpNumber");
        if (PlayerPrefs.HasKey("TotalCoins"))
        {
            Top.TotalCoins = PlayerPrefs.GetFloat("TotalCoins", 0);
            CoinsNumber.GetComponentInChildren<Text>().text = "" + Top.TotalCoins;
        }
        else
        {
            CoinsNumber.GetComponentInChildren<Text>().text = "0";
        }
        if (PlayerPrefs.HasKey("Diamond"))
        {
            Top.Diamonds = PlayerPrefs.GetFloat("Diamond", 0);
            Diamond.GetComponentInChildren<Text>().text = "" + Top.Diamonds;
        }
        else
        {
            Diamond.GetComponentInChildren<Text>().text = "0";
        }
        // Unlike Update, Start has no branch for missing xp, so the xp texts and bar keep their
        // scene values until a refresh.
        if (PlayerPrefs.HasKey("xp"))
        {
            Top.TotalXP = PlayerPrefs.GetFloat("xp");
            Top.TotalLevel = PlayerPrefs.GetFloat("level");
            // Experience needed for level L is 15*L*L + 5*L + 30: level 1 needs 50 and level 2
            // needs 100. With 25 xp at level 1 the bar's fillAmount is 25/50 = 0.5. If xp is saved
            // but level is not, GetFloat returns 0 and the need is 30.
            nowLevelXp = 15 * Top.TotalLevel * Top.TotalLevel + 5 * Top.TotalLevel + 30;
            XpNumber.Find("xpLine").GetComponent<Image>().fillAmount = Top.TotalXP / nowLevelXp;
            XpNumber.Find("xpNumber").GetComponent<Text>().text = Top.TotalXP + "/" + nowLevelXp;
            XpNumber.Find("xpLevel").GetComponent<Text>().text = "" + Top.TotalLevel;
        }
        
    }
    void Update()
    {
        if (UpdateUI)
        {
            if (PlayerPrefs.HasKey("TotalCoins"))
            {
                Top.TotalCoins = PlayerPrefs.GetFloat("TotalCoins", 0);
                CoinsNumber.GetComponentInChildren<Text>().text = "" + Top.TotalCoins;
            }
            else
            {
                CoinsNumber.GetComponentInChildren<Text>().text = "0";
            }
            if (PlayerPrefs.HasKey("Diamond"))
            {
                Top.Diamonds = PlayerPrefs.GetFloat("Diamond", 0);
                Diamond.GetComponentInChildren<Text>().text = "" + Top.Diamonds;
            }
            else
            {
                Diamond.GetComponentInChildren<Text>().text = "0";
            }
            if (PlayerPrefs.HasKey("xp"))
            {
                Top.TotalXP = PlayerPrefs.GetFloat("xp");
                Top.TotalLevel = PlayerPrefs.GetFloat("level");
                // The same need and bar as Start, 15*L*L + 5*L + 30.
                nowLevelXp = 15 * Top.TotalLevel * Top.TotalLevel + 5 * Top.TotalLevel + 30;
                XpNumber.Find("xpLine").GetComponent<Image>().fillAmount = Top.TotalXP / nowLevelXp;
                XpNumber.Find("xpNumber").GetComponent<Text>().text = Top.TotalXP + "/" + nowLevelXp;
                XpNumber.Find("xpLevel").GetComponent<Text>().text = "" + Top.TotalLevel;
            }
            else
            {
                // With no saved XP the display reads level 1 and 0/50, the same as the formula
                // above at level 1.
                XpNumber.Find("xpNumber").GetComponent<Text>().text = "0/50";
                XpNumber.Find("xpLevel").GetComponent<Text>().text = "1";
            }
            UpdateUI = false;
        }
    }
}
