/*
 * Runs one level of the serving game. At start it reads the level number from the MadLevel
 * arguments, which sets the coin goals, the customer count, the order variety and which
 * ingredients and machines are unlocked; it also restores saved xp and player level and wires up
 * the coin bar, stars and xp bar. Each unpaused frame it checks for timeout, failure or all
 * customers served, charges for trash and spawns customers after a random 7 to 9 second delay.
 * Other scripts report payments through CoinsManager and the static flags NormalAddCoins and
 * TipAddCoins, and AddCoinsNumber turns them into coins, xp, level-ups and stars.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using MadLevelManager;

public class MainManager : Top {

    /// <summary>
    /// Overwritten with a whole 7, 8 or 9 second delay each time WaitEveryTime runs.
    /// </summary>
    float npcAppearTime = 5;
    float GameTime;

    //xp level变量
    float xpFirstLevelTotalXP = 40;
    /// <summary>
    /// The xp needed for the next level is xpFirstLevelTotalXP * GameLevel * 1.2, so 48 at level 1
    /// and 96 at level 2.
    /// </summary>
    float GameLevel = 1;

    //是否游戏结束
    bool fail;
    /// <summary>
    /// Set once the fail panel is shown, so the timeout branch in Update cannot raise fail again.
    /// </summary>
    bool faliPanel;
    /// <summary>
    /// Guards the success path so that WaitEndTime is started only once.
    /// </summary>
    bool successPanel;
    public static float coalToalTime = 2f;
    GameObject MainMA;



    //获得小费的数量
    public float coins;
    public float NormalCoins;
    public float TipCoins;
    public float maxCoins;
    public float middleCoins;
    public float minCoins;

    public bool OutTheTrash;

    /// <summary>
    /// Set by other scripts before they call CoinsManager, to mark a plain payment or one with a
    /// 2-coin tip; CoinsManager clears each flag after using it.
    /// </summary>
    public static bool NormalAddCoins;
    public static bool TipAddCoins;
    float UpCoins;
    public GameObject AddCoinsNumberPos;

    int NormalTimes;
    int TipTimes;

    //碗、盘子减少金币
    public static bool SmallAddCoins;

    float xp;
    GameObject XPLineManager;
    Transform xpLine;
    Transform xpNumber;
    Transform xpLevel;

    /// <summary>
    /// Customers still to arrive. MadlevelData sets it, and NpcMove decrements it as each customer
    /// walks in.
    /// </summary>
    public static int customNumber;
    /// <summary>
    /// Compared with WillServiceNumber in Update to detect that the level is finished; reset to
    /// zero in Start.
    /// </summary>
    public static int NpcNumber;
    Text NpcNowNumber;
    /// <summary>
    /// Copy of customNumber taken at the end of Start, because customNumber itself counts down
    /// while the level runs.
    /// </summary>
    public float WillServiceNumber;
    public float ServiceNumber;

    /// <summary>
    /// True once the spawn delay has elapsed; NpcManager clears it when it places a customer.
    /// </summary>
    bool canAppearNpc;
    GameObject TrashPos;
    public static GameObject CoinsLine;
    Image star1, star2, star3;

    public static Image coinsLineImage;
    public GameObject[] NpcAppearPos;
    public GameObject[] Npc;

    //随机数
    int count = 1;
    /// <summary>
    /// The last four accepted picks of ran, kept so that each new customer prefab differs from all
    /// of them.
    /// </summary>
    int n1, n2, n3, n4, n5;

    //level的数据
    public static int argumentNum;
    /// <summary>
    /// Exclusive upper bound for the random order index that NpcMove draws into its Order2 array.
    /// </summary>
    public static int OrderType;

    //更新食物是否可见的
    GameObject FoodInLevel;
    Transform Cucumber, Egg, Onion, Tomato, Doughnut;
    GameObject ChipMachineObj;
    GameObject PlatePos;
    GameObject EggTartPosition;
    GameObject BunObj;
    GameObject WramPot;
    GameObject Main;
    public static GameObject MainCanvas;

    GameObject EggClone;

    public static bool GameComplate;


    private void Awake()
    {
    }

    // Use this for initialization
    public void Start () {

        // The saved level is restored only when an xp value exists; Update and WaitEndTime always
        // write the two together.
        if (PlayerPrefs.HasKey("xp"))
        {
            GameLevel = PlayerPrefs.GetFloat("level");
            xp = PlayerPrefs.GetFloat("xp");
        }

        // GameObject.Find and FindGameObjectWithTag skip inactive objects, so the pot and the
        // chips machine are looked up before being hidden. MadlevelData later reactivates them
        // through these references.
        WramPot = GameObject.FindGameObjectWithTag("WramPot");
        WramPot.SetActive(false);
        BunObj = GameObject.FindGameObjectWithTag("BunPos");



        // The ingredient transforms must be found before MadlevelData runs, because it switches
        // them on according to the level.
        FoodInLevel = GameObject.Find("IngredientsPosition");
        Egg = FoodInLevel.transform.Find("Egg");
        Doughnut = FoodInLevel.transform.Find("Doughnut");
        Onion = FoodInLevel.transform.Find("Onion");
        Cucumber = FoodInLevel.transform.Find("Cucumber");
        Tomato = FoodInLevel.transform.Find("Tomato");
        PlatePos = GameObject.FindGameObjectWithTag("PlatePosition");
        ChipMachineObj = GameObject.Find("ChipsMachine");
        ChipMachineObj.SetActive(false);

        GameObject coalMachine = GameObject.Find("CoalMachine");
        coalMachine.AddComponent<CoalMachine>();


        NpcNumber = 0;
        PuaseGame = false;

        // Sets customNumber, which is displayed and copied into WillServiceNumber at the end of
        // Start, so this call must stay before those lines.
        MadlevelData();


        MainCanvas = GameObject.FindGameObjectWithTag("Finish");


        GameObject start = GameObject.FindGameObjectWithTag("StartPoint");
        start.GetComponent<StartCoinsGoals>().enabled = true;

        Main = GameObject.Find("MainManager");

        //初始金额为0
        NormalAddCoins = false;
        TipAddCoins = false;
        TipTimes = 0;
        NormalTimes = 0;
        CoinsLine = GameObject.FindGameObjectWithTag("CoinsLine");
        coinsLineImage = CoinsLine.GetComponent<Image>();
        CoinsLine.GetComponentInChildren<Text>().text = "" + coins;

        star1 = CoinsLine.transform.Find("star1").GetComponent<Image>();
        star2 = CoinsLine.transform.Find("star2").GetComponent<Image>();
        star3 = CoinsLine.transform.Find("star3").GetComponent<Image>();

        //XP板
        XPLineManager = GameObject.Find("XpNumber");
        xpLine = XPLineManager.transform.Find("xpLine");
        xpNumber = XPLineManager.transform.Find("xpNumber");
        xpLevel = XPLineManager.transform.Find("xpLevel");
        // With no save data, xp 0 at level 1 shows 0/48 and an empty bar.
        xpNumber.GetComponent<Text>().text = xp + "/" + xpFirstLevelTotalXP * GameLevel * 1.2f;
        xpLevel.GetComponent<Text>().text = "" + GameLevel;
        xpLine.GetComponent<Image>().fillAmount = xp / (xpFirstLevelTotalXP * GameLevel * 1.2f);


        TrashPos = GameObject.Find("TrashPosition");

        // Starts the first spawn delay; NpcManager restarts it after each spawn.
        StartCoroutine(WaitEveryTime());
        NpcNowNumber = GameObject.Find("PeopleNumber").GetComponentInChildren<Text>();
        NpcNowNumber.text = "" + customNumber;

        WillServiceNumber = customNumber;

    }
	
	// Update is called once per frame
	void Update () {

        // While paused, neither the game clock nor spawning nor trash charging advances.
        if (PuaseGame) {
            return;
        }
        GameTime += Time.deltaTime;

        // fail is handled on the frame after it is set. Progress is saved, the fail panel is shown
        // and time is frozen with timeScale 0.
        if (fail)
        {
            PlayerPrefs.SetFloat("xp", TotalXP);
            PlayerPrefs.SetFloat("level", TotalLevel);
            Main.transform.Find("GameFail").gameObject.SetActive(true);
            Time.timeScale = 0;
            fail = false;
            faliPanel = true;
            return;
        }
        else if(NpcNumber == WillServiceNumber && successPanel == false)
        {
            // Reaching the served count means success. WaitEndTime saves progress and opens the
            // result panel after its delay.
            successPanel = true;
            GameComplate = false;
            StartCoroutine(WaitEndTime());
            return;
        }
        else if (GameTime > 600 && faliPanel == false && successPanel == false) {
            // After 600 seconds of unpaused play with no panel open, the level fails on the next
            // frame.
            fail = true;
        }

        if (OutTheTrash)
        {
            // OutTheTrash is a one-shot request set from outside, and clearing it here charges
            // once per request.
            TrashManager();
            OutTheTrash = false;
        }


        if (canAppearNpc)
        {
            NpcManager();
        }


	}

    /// <summary>
    /// Spawns the CoinsDown effect at the trash spot and takes 5 coins. The label shows 0 once
    /// coins reach zero or less, but coins itself can go negative.
    /// </summary>
    void TrashManager() {

        GameObject clone = Instantiate(Resources.Load("Prefab/CoinsDown", typeof(GameObject))) as GameObject;
        clone.transform.SetParent(TrashPos.transform, false);
        coins -= 5;
        if (coins <= 0)
        {
            CoinsLine.GetComponentInChildren<Text>().text = "0";
        }
        else
        {
            CoinsLine.GetComponentInChildren<Text>().text = "" + coins;
        }
    }

    /// <summary>
    /// Maps order type j (1 to 29) to its base price, and any other j keeps UpCoins from the
    /// previous call. A plain payment adds the price and a tipped one adds price + 2, so j = 3 with
    /// a tip gives 28 coins. If both flags are set, both branches run.
    /// </summary>
    public void CoinsManager(int j) {

        switch (j)
        {
            case 1:
                UpCoins = 18;
                break;
            case 2:
                UpCoins = 8;
                break;
            case 3:
                UpCoins = 26;
                break;
            case 4:
                UpCoins = 20;
                break;
            case 5:
                UpCoins = 28;
                break;
            case 6:
                UpCoins = 15;
                break;
            case 7:
                UpCoins = 23;
                break;
            case 8:
                UpCoins = 28;
                break;
            case 9:
                UpCoins = 35;
                break;
            case 10:
                UpCoins = 23;
                break;
            case 11:
                UpCoins = 35;
                break;
            case 12:
                UpCoins = 31;
                break;
            case 13:
                UpCoins = 20;
                break;
            case 14:
                UpCoins = 42;
                break;
            case 15:
                UpCoins = 28;
                break;
            case 16:
                UpCoins = 28;
                break;
            case 17:
                UpCoins = 20;
                break;
            case 18:
                UpCoins = 38;
                break;
            case 19:
                UpCoins = 28;
                break;
            case 20:
                UpCoins = 42;
                break;
            case 21:
                UpCoins = 10;
                break;
            case 22:
                UpCoins = 30;
                break;
            case 23:
                UpCoins = 48;
                break;
            case 24:
                UpCoins = 30;
                break;
            case 25:
                UpCoins = 53;
                break;
            case 26:
                UpCoins = 41;
                break;
            case 27:
                UpCoins = 18;
                break;
            case 28:
                UpCoins = 32;
                break;
            case 29:
                UpCoins = 43;
                break;
        }


        // Each branch counts one served customer and starts the delayed update of bar, xp and
        // stars.
        if (NormalAddCoins)
        {
            ServiceNumber++;
            NormalCoins += UpCoins;
            StartCoroutine(AddCoinsNumber(UpCoins));
            coins += UpCoins;
            NormalAddCoins = false;

        }
        if (TipAddCoins)
        {
            ServiceNumber++;
            NormalCoins += UpCoins;
            TipCoins += 2;
            coins += UpCoins + 2;
            TipAddCoins = false;
            StartCoroutine(AddCoinsNumber(UpCoins + 2));

        }

    }

    /// <summary>
    /// After 0.35 s it sets the coin bar to coins / maxCoins and adds 7 xp for this payment. At
    /// level 1 the seventh payment gives 49 of 48 xp, so xp resets to 0, GameLevel becomes 2, the
    /// LevelUpPanel prefab is spawned and the bar restarts against 96.
    /// </summary>
    IEnumerator AddCoinsNumber(float addCoinsNum)
    {
        yield return new WaitForSeconds(0.35f);

        if (coinsLineImage.fillAmount <= 1)
        { 
            coinsLineImage.fillAmount = coins / maxCoins;
            xp += 7;
            xpLine.GetComponent<Image>().fillAmount = xp / (xpFirstLevelTotalXP * GameLevel * 1.2f);
            if (xpLine.GetComponent<Image>().fillAmount < 1)
            {
                xpNumber.GetComponent<Text>().text = xp + "/" + xpFirstLevelTotalXP * GameLevel * 1.2f;
            }
            else
            {
                xp = 0;
                GameLevel++;
                GameObject clone = Instantiate(Resources.Load("Prefab/UIPrefab/LevelUpPanel", typeof(GameObject))) as GameObject;
                clone.transform.SetParent(Main.transform, false);

                xpLine.GetComponent<Image>().fillAmount = xp / (xpFirstLevelTotalXP * GameLevel * 1.2f);
                xpNumber.GetComponent<Text>().text = xp + "/" + xpFirstLevelTotalXP * GameLevel * 1.2f;
                xpLevel.GetComponent<Text>().text = "" + GameLevel;
            }
        }

        NormalAddCoins = false;
        // coins was already raised in CoinsManager before this coroutine resumed, so the label
        // shows every payment made so far.
        CoinsLine.GetComponentInChildren<Text>().text = "" + coins;



        // The first star is lit from the goal itself, as the level is won there; the others use a
        // strict greater-than.
        if (coins >= minCoins)
        {
            star1.sprite = Resources.Load("Upgrade/Gold", typeof(Sprite)) as Sprite;
        }
        if (coins > middleCoins)
        {
            star2.sprite = Resources.Load("Upgrade/Gold", typeof(Sprite)) as Sprite;
        }
        if (coins > maxCoins)
        {
            star3.sprite = Resources.Load("Upgrade/Gold", typeof(Sprite)) as Sprite;
        }





    }

    /// <summary>
    /// Runs only after the spawn delay. If either of the first two appear positions is empty, it
    /// picks one of the two at random and spawns only if that one is empty; otherwise it tries
    /// again next frame. With no customers left it returns without restarting the delay, so
    /// spawning stops for good.
    /// </summary>
    void NpcManager()
    {
        if (NpcAppearPos[0].transform.childCount == 0 || NpcAppearPos[1].transform.childCount == 0)
        {
            // Fills n1 with the prefab index; the return value is not used.
            ran();
            int ran2 = Random.Range(0, 2);

            if (NpcAppearPos[ran2].transform.childCount == 0)
            {
                canAppearNpc = false;

                if (customNumber == 0)
                {
                    return;
                }

                StartCoroutine(WaitEveryTime());
                GameObject clone = Instantiate(Npc[n1]);
                clone.transform.position = Vector3.zero;
                clone.transform.SetParent(NpcAppearPos[ran2].transform, false);

            }
        }

    }

    /// <summary>
    /// Draws 0 to 13 and redraws while the value matches any of n2 to n5. Each accepted value goes
    /// into the next of those slots, with count cycling from 1 to 4, so Npc must hold at least 14
    /// prefabs.
    /// </summary>
    int ran()
    {
        n1 = Random.Range(0, 14);
        if (count == 1)
        {
            if (n1 == n5 || n1 == n4 || n1 == n3 || n1 == n2)
            {
                return ran();
            }
            else
            {
                n2 = n1;
                count++;
            }
        }
        else if (count == 2)
        {
            if (n1 == n5 || n1 == n4 || n1 == n3 || n1 == n2)
            {
                return ran();
            }
            else
            {
                n3 = n1;
                count++;
            }
        }
        else if (count == 3)
        {
            if (n1 == n5 || n1 == n4 || n1 == n3 || n1 == n2)
            {
                return ran();
            }
            else
            {
                n4 = n1;
                count++;
            }
        }
        else if (count == 4)
        {
            if (n1 == n5 || n1 == n4 || n1 == n3 || n1 == n2)
            {
                return ran();
            }
            else
            {
                n5 = n1;
                count = 1;
            }
        }


        return n1;
    }

    /// <summary>
    /// Waits 7, 8 or 9 seconds before allowing the next spawn, and does nothing if spawning is
    /// already allowed.
    /// </summary>
    IEnumerator WaitEveryTime()
    {
        {
            if (canAppearNpc == false)
            {
                npcAppearTime = Random.Range(7, 10);
                yield return new WaitForSeconds(npcAppearTime);
                canAppearNpc = true;
            }

        }

    }

    //弹出游戏结束小面板
    IEnumerator WaitEndTime() {
        // Progress is saved before the 3 second wait. Coins below minCoins then show GameFail;
        // otherwise PlayTimes is raised and saved, GameSuccess is shown and MadLevel marks the
        // level completed.
        TotalXP = xp;
        TotalLevel = GameLevel;
        PlayerPrefs.SetFloat("xp", TotalXP);
        PlayerPrefs.SetFloat("level", TotalLevel);

        yield return new WaitForSeconds(3);
        //完成游戏的界面要显示出来
        if (coins < minCoins)
        {

            print(PlayTimes);
            int ranBad = Random.Range(0, 4);

            Main.transform.Find("GameFail").gameObject.SetActive(true);
        }
        else
        {
            PlayTimes++;
            print(PlayTimes);
            PlayerPrefs.SetInt("PlayTimes", PlayTimes);
            int ranGood = Random.Range(0, 4);

            Main.transform.Find("GameSuccess").gameObject.SetActive(true);
            MadLevelManager.MadLevelProfile.SetCompleted(MadLevel.currentLevelName, true);
        }
    }

    //获得奖励
    void EarnStar(string name)
    {
        MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevel.currentLevelName, name, true);
    }

    void EarnMedal(string name)
    {
        MadLevelManager.MadLevelProfile.SetLevelString(MadLevel.currentLevelName, "medal", name);
    }

    void MarkLevelCompleted()
    {
        MadLevelManager.MadLevelProfile.SetCompleted(MadLevel.currentLevelName, true);
    }
    /// <summary>
    /// Parses MadLevel.arguments as the level number. The goals rise by 20 per level, so level 3
    /// gives 180 / 220 / 260. The checks below are cumulative and later ones override customNumber
    /// and OrderType; level 5, for example, ends with 12 order types and 12 customers.
    /// </summary>
    void MadlevelData()
    {
        argumentNum = int.Parse(MadLevel.arguments);
        minCoins = argumentNum * 20 + 120;
        middleCoins = argumentNum * 20 + 160;
        maxCoins = argumentNum * 20 + 200;


        OrderType = 3;
        customNumber = 11;

        if (argumentNum >= 3)
        {

            Tomato.gameObject.SetActive(true);
            OrderType = 5;
            customNumber = 9;
        }

        if (argumentNum >= 4)
        {
            Doughnut.gameObject.SetActive(true);
            Egg.gameObject.SetActive(true);
            // The plate area is unlocked by hiding its Lock, while the doughnut slot loses its
            // Lock object permanently.
            PlatePos.transform.Find("Lock").gameObject.SetActive(false);
            Destroy(PlatePos.transform.Find("Doughnut1/Lock").gameObject);

            GameObject bake = GameObject.FindGameObjectWithTag("BakePosition");
            bake.transform.Find("SweetBakePosition1").gameObject.SetActive(true);
            OrderType = 9;
        }

        if (argumentNum >= 5)
        {
            Cucumber.gameObject.SetActive(true);
            customNumber = 12;
            OrderType = 12;
        }
        if (argumentNum >= 6)
        {
            WramPot.SetActive(true);
            Destroy(WramPot.transform.Find("WramPot1/Lock").gameObject);
        }

        if (argumentNum > 9)
        {
            // The strict check means onion appears from level 10.
            Onion.gameObject.SetActive(true);
            OrderType = 15;
        }

        if (argumentNum >= 11)
        {
            BunObj.transform.Find("Bun1").gameObject.SetActive(true);
            OrderType = 20;
            customNumber = 15;
        }

        if (argumentNum >= 16)
        {
            customNumber = 18;
        }

        if (argumentNum >= 19)
        {
            // From level 19 the chips machine is shown and OrderType reaches 29.
            ChipMachineObj.SetActive(true);
            OrderType = 29;
            customNumber = 21;
        }
        //最难的地方
        if (argumentNum >= 26) {
            // From here on only the customer count grows: 25, 29 and 34 at levels 26, 31 and 36.
            customNumber = 25;
        }

        if (argumentNum >= 31)
        {
            customNumber = 29;
        }

        if (argumentNum >= 36)
        {
            customNumber = 34;
        }

        


    }



}
