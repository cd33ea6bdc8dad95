/*
 * Runs one level of a customer-service game in Unity. Start reads the saved level number, XP and
 * options, sets the coin targets and customer count, binds the coin, star and XP displays, and
 * starts the customer timer. Each unpaused frame, Update advances the play clock, raises failure
 * after a timeout, starts the end sequence once the served count reaches the level's customer
 * count, charges for grabbed junk, and spawns a customer when the timer allows. Payments come in
 * through CoinsManager, which adds coins and starts a delayed popup; the popup also awards XP,
 * handles level-ups, saves progress and lights stars. Much of the state is public static, so it is
 * shared, and Start resets it for each level.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Relies on fields and Start from Top: TotalXP, TotalLevel, PuaseGame, SaveMoneyCat, ThrowBadTimes
/// and PlayTimes are read and written here but declared there.
/// </summary>
public class MainManager2 : Top {

	/// <summary>
	/// Seconds of unpaused play, built from Time.deltaTime, so it follows Time.timeScale and stops
	/// while PuaseGame is set.
	/// </summary>
	private float GameTime;

	/// <summary>
	/// Set by the timeout check and acted on at the next unpaused frame, which shows the failure
	/// panel and clears the flag again.
	/// </summary>
	private bool fail;
	//fail判断是否失败
	private bool faliPanel;
	//是否第一次下陷面板
	private bool successPanel;
	//成功面板
	GameObject MainMA;

	private float npcAppearTime;
	//Npc出现时间

	private bool firstAppearNpc = true;
	//第一次npc出现后就为false
	public float coins;
	//玩家金额
	public float NormalCoins;
	//正常人加的金额
	public float TipCoins;
	//小费加的金额
	public float maxCoins;
	//3金星的金额
	public float middleCoins;
	//2金星的金额
	public float minCoins;
	//1金星的金额
	public bool OutTheTrash;
	//抓到杂物
	public static bool NormalAddCoins = false;
	//确定正常增加
	public static bool TipAddCoins;
	//确定小费增加
	private float UpCoins;
	//增加的总额
	public GameObject AddCoinsNumberPos;
	//金额动画要显示的位置
	private int NormalTimes;
	//正常人的增加次数
	private int TipTimes;
	//小费次数
	public static bool SmallAddCoins;
	//确定小钱增加
	private float xpFirstLevelTotalXP = 40;
	//第一级作用的经验
	private float xp;
	//目前角色经验值,储存量
	private float GameLevel = 1;
	//灵身等级
	private GameObject XPLineManager;
	//经验条管理
	private Transform xpLine; 
	//调用经验值条
	private Transform  xpNumber; 
	//目前升级要多少经验调用
	private Transform xpLevel; 
	//目前等级调用
	private float nowLevelXp;
	//经验总值

	public static int customNumber;
	//根据拿到的argumentNum判断该关有多少顾客号码牌
	public static int NpcNumber;
	//正确提供服务的顾客人数
	private Text NpcNowNumber;
	//显示是几号顾客
	public int ServiceNumber;
	//为正确服务的顾客人数
	public int WillServiceNumber;
	//真正要客人人数
	private bool canAppearNpc; 
	//是否有Npc出现更改
	private GameObject TrashPos;
	//丢垃圾地点
	public static GameObject CoinsLine;
	private Image star1;
	private Image star2;
	private Image star3;
	public static Image coinsLineImage;
	public GameObject[] NpcAppearPos;
	//两个位置
	public GameObject[] Npc;
	public static int argumentNum;
	public static int OrderType;

	GameObject Main;
	/// <summary>
	/// count picks which of n2 to n5 receives the next accepted index, cycling 1 to 4; n2 to n5
	/// hold the last four indices chosen by ran, and n1 holds the newest.
	/// </summary>
	private int count = 1;
	private int n1;
	private int n2;
	private int n3;
	private int n4;
	private int n5;


	public static GameObject MainCanvas;
	public static bool GameComplate = false;

	GameObject[] endAddCoins;

	//---------------------------------------------------------

	void Start () 
	{
		base.Start();
		xp = TotalXP;
		GameLevel = TotalLevel;
		// Static fields persist across scene loads, so the served count and the payment flags are
		// reset here for each new level.
		NpcNumber = 0;
		PuaseGame = false;
		MadlevelData();
		MainCanvas = GameObject.FindGameObjectWithTag ("Finish");
		GameObject StartPos = GameObject.FindGameObjectWithTag
			("StartPoint");
		StartPos.GetComponent<StartCoinsGoals>().enabled = true;
		Main = GameObject.Find ("MainManager");
		NormalAddCoins = false;
		TipAddCoins = false;
		TipTimes = 0;
		NormalTimes = 0;
		SaveMoneyCat = PlayerPrefs.GetString ("SaveMoneyCat");

		//成绩条
		CoinsLine = GameObject.FindGameObjectWithTag("CoinsLine");
		coinsLineImage = CoinsLine.GetComponent<Image>();
		CoinsLine.GetComponentInChildren<Text>().text = 
			"" + coins;
		star1 = CoinsLine.transform.Find("star1").GetComponent<Image>();
		star2 = CoinsLine.transform.Find("star2").GetComponent<Image>();
		star3 = CoinsLine.transform.Find("star3").GetComponent<Image>();

		//经验条调用
		XPLineManager = GameObject.Find("XpNumber");
		xpLine = XPLineManager.transform.Find("xpLine");
		xpNumber = XPLineManager.transform.Find("xpNumber");
		xpLevel = XPLineManager.transform.Find("xpLevel");

		// The level's XP requirement is 15L² + 5L + 30: level 1 needs 50, level 2 needs 100 and
		// level 3 needs 180.
		nowLevelXp = 15 * GameLevel * GameLevel + 5 * GameLevel + 30;

		xpNumber.GetComponent<Text>().text = xp + "/" + nowLevelXp;
		xpLevel.GetComponent<Text>().text = ""+GameLevel;
		xpLine.GetComponent<Image>().fillAmount = xp / nowLevelXp;

		TrashPos = GameObject.Find("TrashPosition");


		// On this first call canAppearNpc is false and firstAppearNpc is true, so the first
		// customer may appear after one second.
		StartCoroutine(WaitEveryTime());
		NpcNowNumber = GameObject.Find ("PeopleNumber").GetComponentInChildren<Text> ();
		NpcNowNumber.text = "" + customNumber;
		// The success target is fixed to the customer count as it stands when Start runs.
		WillServiceNumber = customNumber;
}

	void Update () 
	{
		if (PuaseGame)
		{
			return;
		}
		GameTime += Time.deltaTime;

		if (fail) 
		{
			// Setting Time.timeScale to 0 also stops GameTime from growing and halts any
			// WaitForSeconds coroutine, such as the customer timer.
			PlayerPrefs.SetFloat("xp",TotalXP);
            PlayerPrefs.SetFloat("level", TotalLevel);
			Main.transform.Find("GameFail").gameObject.SetActive(true);
			Time.timeScale = 0;
			fail = false;
			faliPanel = true;
			return;
		}
		// successPanel latches, so WaitEndTime runs once; once it is set, the timeout check below
		// can no longer fail the level.
		if (NpcNumber == WillServiceNumber &&  !successPanel)
        {
            successPanel = true;
			GameComplate = false;
            StartCoroutine(WaitEndTime());
			return;
		}

		
		// The level fails after 600 seconds of unpaused play unless it has already been won;
		// faliPanel keeps the failure panel from being raised again.
		if (GameTime > 10 * 60 && !faliPanel && !successPanel) 
		{
			fail = true;
		}

		if (OutTheTrash == true) 
		{
			TrashManager();
			OutTheTrash = false;
			
		}
		//Npc管理(出不出)
		if (canAppearNpc == true) 
		{
			// NpcManager runs every frame while spawning is allowed; it clears canAppearNpc only
			// when it actually places a customer.
			NpcManager ();
		}

	}// Update
	//----------------------------------------------------------

	public void TrashManager()
	{
		GameObject LostTrash = Instantiate (Resources.Load ("Prefab/CoinsDown", typeof(GameObject))) as GameObject;
		LostTrash.transform.SetParent (TrashPos.transform, false);
		// Each grabbed junk item costs 5 coins, and the total is floored at zero: with 3 coins the
		// result is -2, which is stored and shown as 0.
		coins -= 5;
		ThrowBadTimes += 1;

		if (coins <= 0) 
		{
			CoinsLine.GetComponentInChildren<Text>().text = 
				"0";
			coins = 0;
		}
		else
		{
			CoinsLine.GetComponentInChildren<Text>().text = 
				"" + coins;
		}
	}//TrashManager

	/// <summary>
	/// Each flag is cleared as soon as it is paid, so one service is paid and counted once.
	/// </summary>
	public void CoinsManager(int j) 
	{
		// The cat option adds 4 to every payment: j = 5 gives UpCoins = 9, so a tipping customer
		// adds 9 + 2 = 11 coins and shows a "+11" popup.
		UpCoins = j;
		print (j);
		if (SaveMoneyCat.Equals ("SaveMoneyCat2")) 
		{
			UpCoins += 4;
		}

		if (NormalAddCoins == true)
		{
			ServiceNumber += 1;
			NormalCoins = NormalCoins + UpCoins;
			StartCoroutine(AddCoinsNumber(UpCoins));
			coins = coins + UpCoins;
			NormalAddCoins = false;
		}
		// If both flags are set, both branches run, and the service is counted and paid twice.
		if (TipAddCoins == true)
		{
			ServiceNumber += 1;
			NormalCoins = NormalCoins + UpCoins;
			TipCoins += 2;
			//假设有小费客人获得服务就获得两块钱
			coins = coins+UpCoins + 2;
			TipAddCoins = false;
			StartCoroutine(AddCoinsNumber(UpCoins + 2));
		}
	}

	IEnumerator AddCoinsNumber(float addCoinsNum)
    {
		// The popup and the XP come 0.35 s after CoinsManager has already added the coins, so the
		// star checks below see the new total.
		yield return new WaitForSeconds(0.35f);

        GameObject ACN = Instantiate(Resources.Load("Prefab/AddCoinsNumber", typeof(GameObject))) as GameObject;
		ACN.GetComponentInChildren<Text>().text = "+" + addCoinsNum;
		ACN.transform.SetParent (AddCoinsNumberPos.transform, false);
		ACN.transform.position = AddCoinsNumberPos.transform.position - new Vector3(0,0.5f,0);
		//播放增加金额声音
		Instantiate(Resources.Load("Audio/AddCoinAud", typeof(GameObject)));
        ACN.transform.DOMove(AddCoinsNumberPos.transform.position, 2);
		Destroy(ACN, 1.5f);

		//经验条给予
		if (coinsLineImage.fillAmount <= 1)
		{
			// The coin bar shows progress toward maxCoins, the three-star amount.
			coinsLineImage.fillAmount = coins / maxCoins;
			// Each paid service gives 7 XP and saves it, after any level-up, so progress survives
			// quitting mid-level.
			xp += 7;
			xpLine.GetComponent<Image>().fillAmount = xp / nowLevelXp;
			// The fill is read back after it is set, so reaching the requirement exactly counts as
			// a level-up; at level 1, going from 43 to 50 XP gives fill 1 and moves to level 2.
			if (xpLine.GetComponent<Image>().fillAmount < 1)
			{
				//还不满经验条的前提下自动刷新参数
				xpNumber.GetComponent<Text>().text = xp + "/" + nowLevelXp;
			}
			else 
			{
				// Leftover XP past the threshold is dropped on level-up, and the new level's
				// requirement is worked out as in Start.
				xp = 0;
				GameLevel += 1;
				nowLevelXp = 15 * GameLevel * GameLevel + 5 * GameLevel + 30;
				GameObject levelUp = Instantiate(Resources.Load("Prefab/UIPrefab/LevelUpPanel", typeof(GameObject))) as 
					GameObject;
				levelUp.transform.SetParent (Main.transform, false);
				xpLine.GetComponent<Image>().fillAmount = xp / nowLevelXp;
				xpNumber.GetComponent<Text>().text = xp + "/" + nowLevelXp;
				xpLevel.GetComponent<Text>().text = "" + GameLevel;
				
			}
			TotalXP = xp;
			TotalLevel = GameLevel;
			PlayerPrefs.SetFloat("xp",TotalXP);
            PlayerPrefs.SetFloat("level", TotalLevel);
		}
		NormalAddCoins = false;
		CoinsLine.GetComponentInChildren<Text>().text = "" + coins;

        // The thresholds are checked on every payment, and the stars are only ever switched to
        // gold; TrashManager takes coins away but leaves the stars lit.
        if (coins >= minCoins)
        {
            star1.sprite = Resources.Load
                ("Upgrade/Gold", typeof(Sprite)) as Sprite;
        }
        if (coins >= middleCoins)
        {
            star2.sprite = Resources.Load
                ("Upgrade/Gold", typeof(Sprite)) as Sprite;
        }
        if (coins >= maxCoins)
        {
            star3.sprite = Resources.Load
                ("Upgrade/Gold", typeof(Sprite)) as Sprite;
        }
    }

	private void NpcManager()
	{
		// A spawn is tried only while at least one of the two spots is free; a random spot is
		// chosen, and if it is taken nothing changes and the next frame tries again.
		if (NpcAppearPos [0].transform.childCount == 0 || NpcAppearPos [1].transform.childCount == 0) 
		{
			// ran leaves its pick in n1, which indexes Npc, so Npc needs at least 14 entries
			// because picks run from 0 to 13.
			ran(); 
			int num = Random.Range (0, 2);
			if (NpcAppearPos [num].transform.childCount == 0) 
			{

				canAppearNpc = false;
				// With customNumber at zero no new timer starts, so canAppearNpc stays false and
				// no further customers spawn.
				if (customNumber == 0) 
				{
					return;
				} 
				else 
				{
					// canAppearNpc was just cleared, so this call waits 4 to 9 seconds before
					// allowing the next customer.
					StartCoroutine (WaitEveryTime ());
					GameObject npc = Instantiate (Npc [n1]);
					npc.transform.position = Vector3.zero;
					npc.transform.SetParent (NpcAppearPos [num].transform, false);
				}


			}
		}
	}

	/// <summary>
	/// Draws 0 to 13 and retries by recursion until the value differs from all four stored picks,
	/// so any five consecutive picks are distinct. Because n2 to n5 start at 0, index 0 cannot be
	/// drawn until the first four picks have replaced them.
	/// </summary>
	private int ran() {
		n1 = Random.Range (0, 14);
		if (count == 1)
		{
			if (n1 == n5 || n1 == n4 || n1 == n3 || n1 == n2 )
			{
			return ran ();
			}
			n2 = n1;
			count += 1;

		}
		else if(count == 2)
		{
			if (n1 == n5 || n1 == n4 || n1 == n3 || n1 == n2 )
			{
				return ran ();
			}
			n3 = n1;
			count += 1;
		}
		else if (count == 3)
		{
			if (n1 == n5 || n1 == n4 || n1 == n3 || n1 == n2 )
			{
				return ran ();
			}
			n4 = n1;
			count += 1;
		}
		else if (count == 4)
		{
			if (n1 == n5 || n1 == n4 || n1 == n3 || n1 == n2 )
			{
				return ran ();
			}
			n5 = n1;
			count = 1;
		}
		return n1;
	}

	private IEnumerator WaitEveryTime()
    {
        if (canAppearNpc == false)
        {
            if (firstAppearNpc == true)
            {
                npcAppearTime = 1;
                yield return new WaitForSeconds(npcAppearTime);
                canAppearNpc = true;
				firstAppearNpc = false;
            }
            else if (firstAppearNpc == false)
            {
				
                // The int overload of Random.Range excludes the upper bound, so the wait is a
                // whole number of seconds from 4 to 9.
                npcAppearTime = Random.Range(4, 10);
                yield return new WaitForSeconds(npcAppearTime);
                canAppearNpc = true;
            }
        }     
	}

	private IEnumerator WaitEndTime()
	{	
		Main = GameObject.Find ("MainManager");

		//保证所有遗留图标都可以自动获得
		if (GameObject.FindGameObjectsWithTag ("AllCoins") != null) 
		{
			// FindGameObjectsWithTag returns an empty array when nothing is tagged, so the loop
			// then does nothing.
			endAddCoins = GameObject.FindGameObjectsWithTag ("AllCoins");
			for (int i = 0; i < endAddCoins.Length; i++) 
			{
				// Calling OnClick on each tagged coin collects leftover pickups, so their value
				// counts before the result is judged.
				endAddCoins [i].GetComponent<ClickAddCoins2>().OnClick ();
			}
		}
		// This scaled-time wait lets those collections pay out, since each popup coroutine waits
		// 0.35 s, before coins is compared with minCoins.
		yield return new WaitForSeconds (3f);
		// Ending below the one-star amount is a loss and adds 1 to PlayTimes; a win adds 2; both
		// save the new value.
		if (coins < minCoins)
		{
			PlayTimes += 1;
			PlayerPrefs.SetInt ("PlayTimes", PlayTimes);
			int i = UnityEngine.Random.Range(0, 2);
			Main.transform.Find ("GameFail").gameObject.SetActive (true);
		} 
		else 
		{
			PlayTimes += 2;
			PlayerPrefs.SetInt ("PlayTimes", PlayTimes);
			int i = UnityEngine.Random.Range(0, 2);
			print (Main);
			Main.transform.Find ("GameSuccess").gameObject.SetActive (true);
		}
		// On both outcomes an ad is requested from the object tagged ADObj after the result panel
		// is shown.
		admobdemo ad = GameObject.FindGameObjectWithTag("ADObj").GetComponent<admobdemo>();
		ad.ShowAD();
	}
	//---------------------------------------------------------

	void MadlevelData () 
	{
		// PlayerPrefs.GetInt returns 0 when no level is saved, which gives argumentNum 1.
		int nowLevel = PlayerPrefs.GetInt("NowLevel");
		print (nowLevel);
		argumentNum = nowLevel + 1;
        // The star amounts scale with the level: argumentNum 3 needs 60, 66 and 72 coins for one,
        // two and three stars.
        minCoins = argumentNum * 20;
        middleCoins = argumentNum * 22;
        maxCoins = argumentNum * 24;

        OrderType = 1;

		// Sets the customer count for levels 1 to 40; with no default case, any other argumentNum
		// leaves the static customNumber at its previous value.
		switch (argumentNum) 
		{
		case 1:
			customNumber = 2;
			break;
		case 2:
			customNumber = 5;
			break;
		case 3:
			customNumber = 6;
			break;
		case 4:
			customNumber = 10;
			break;
		case 5:
			customNumber = 7;
			break;
		case 6:
			customNumber = 8;
			break;
		case 7:
			customNumber = 10;
			break;
		case 8:
			customNumber = 11;
			break;
		case 9:
			customNumber = 12;
			break;
		case 10:
			customNumber = 13;
			break;
		case 11:
			customNumber = 14;
			break;
		case 12:
			customNumber = 16;
			break;
		case 13:
			customNumber = 17;
			break;
		case 14:
			customNumber = 16;
			break;
		case 15:
			customNumber = 17;
			break;
		case 16:
			customNumber = 18;
			break;
		case 17:
			customNumber = 20;
			break;
		case 18:
			customNumber = 21;
			break;
		case 19:
			customNumber = 22;
			break;
		case 20:
			customNumber = 23;
			break;
		case 21:
			customNumber = 24;
			break;
		case 22:
			customNumber = 25;
			break;
		case 23:
			customNumber = 27;
			break;
		case 24:
			customNumber = 28;
			break;
		case 25:
			customNumber = 25;
			break;
		case 26:
			customNumber = 26;
			break;
		case 27:
			customNumber = 27;
			break;
		case 28:
			customNumber = 28;
			break;
		case 29:
			customNumber = 29;
			break;
		case 30:
			customNumber = 30;
			break;
		case 31:
			customNumber = 31;
			break;
		case 32:
			customNumber = 32;
			break;
		case 33:
			customNumber = 33;
			break;
		case 34:
			customNumber = 34;
			break;
		case 35:
			customNumber = 35;
			break;
		case 36:
			customNumber = 36;
			break;
		case 37:
			customNumber = 37;
			break;
		case 38:
			customNumber = 38;
			break;
		case 39:
			customNumber = 39;
			break;
		case 40:
			customNumber = 40;
			break;
		}
	}
}
