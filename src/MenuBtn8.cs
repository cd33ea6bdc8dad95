/*
 * Runs an in-game menu panel that wires its known child buttons to one click handler and, on the
 * panel named MachineUp, also runs an upgrade shop that spends coins and diamonds to raise the
 * level of six items. Start reads both balances from PlayerPrefs and then calls all six
 * Update*Data methods, so the saved level strings light stars, swap sprites, enable components and
 * unlock plates in the scene. Clicking an item button stores its index in UpClick and shows its
 * description, a highlight, a preview sprite and the next price. Clicking UpBtn then charges that
 * price, moves the level string on and calls the matching Update*Data method to save and redraw.
 * Most levels are strings made of a key name and a digit, such as SaveBakeTable3, and they and the
 * balances are held in fields inherited from Top.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MenuBtn8 : Top
{
	/// <summary>
	/// Index of the item that UpBtn buys: 0 IfBakeBad, 1 coffee machine, 2 frying pan, 3 tables, 4
	/// ice powder, 5 money cat. It starts at 1, so pressing UpBtn before choosing any item acts on
	/// the coffee machine.
	/// </summary>
	int UpClick = 1;

	/// <summary>
	/// Preview picture of the selected upgrade. It is only assigned on the MachineUp panel, so the
	/// code that uses it depends on that panel.
	/// </summary>
	Image WillUp;

	Transform UpCoinsNumber;

	Transform UpDiamondsNumber;

	/// <summary>
	/// Set in the Inspector. Frying-pan level 2 uses Pot[0], and level 3 also uses Pot[1], so the
	/// array needs at least two entries there.
	/// </summary>
	public GameObject[] Pot;

	GameObject coalMachine;

	GameObject BtnDisplay;

	GameObject BakePos;

	GameObject PlatePosition;

	GameObject WramPot;

	GameObject MoreMoney;

	GameObject UpFail;

	GameObject ui1;

	AudioSource aui;

	GameObject UpCoins;

	GameObject UpDiamonds;

	/// <summary>
	/// The current description popup. des() destroys it before it creates the next one, so only one
	/// is shown at a time.
	/// </summary>
	GameObject DesObj;

	GameObject MainUpObj;

	/// <summary>
	/// Holds "mac" only on the MachineUp panel. OnClick changes it to "BeenStop" on the first
	/// click, so the Close button animation is stopped only once.
	/// </summary>
	string stopStartAni;

	int workTimes1;

	string getString;

	/// <summary>
	/// Calls base.Start() first so Top's own setup runs. Resetting timeScale to 1 undoes any pause
	/// left over from an earlier panel.
	/// </summary>
	private void Start()
	{
		base.Start();
		Time.timeScale = 1;
		MainUpObj = GameObject.Find ("MainManager");
		aui = GetComponent<AudioSource>();
		// The shop setup runs only on the object named MachineUp. On every other panel the shop
		// fields stay null and only the button wiring below happens.
		if(name == "MachineUp")
		{
			stopStartAni = "mac";
			UpCoins =GameObject.FindGameObjectWithTag ("UpdateCoins");
			// A missing key reads as 0, so a first run starts with no coins and no diamonds.
			TotalCoins = PlayerPrefs.GetFloat ("TotalCoins", 0);
			Diamonds = PlayerPrefs.GetFloat ("Diamond", 0);

			WillUp = transform.Find ("WillUpPic").GetComponent<Image>();
			BakePos = GameObject.FindGameObjectWithTag ("BakePosition");
			UpDiamonds = GameObject.FindGameObjectWithTag ("UpdateDiamonds");
			UpDiamondsNumber = transform.Find ("UpDiamondsNumber");
			UpCoinsNumber = transform.Find ("UpCoinsNumber");
			PlatePosition = GameObject.FindGameObjectWithTag ("PlatePosition");
			WramPot = GameObject.FindGameObjectWithTag ("WramPot");
			coalMachine = GameObject.FindGameObjectWithTag ("CoalMachine");
			// Each Update*Data call runs updateData, which clamps, shows and saves the
			// balances.
			UpdateCoalData ();
			UpdateBeafPanData ();
			UpdateTableData ();
			UpdateWramData ();
			UpdateIfBakeBadData ();
			UpdateIcePowderData ();
		}


		// Paths are looked up under this panel. A path that has no child here, or a child that has
		// no Button, is skipped without error. OnClick switches on the child's own name, so a
		// nested path such as UpPanel/Panel/TableLock is matched by its last part, TableLock.
		List<string> list = new List<string> { "GoOn", "MainMenu", "Setting", "ReStart","Back","Next","Test",
													"Achievement","MainMenuPanel","Restart","Upgrade","UpPanel/Panel/CoalMachineUp",
													"UpPanel/Panel/BeefFryingPan","UpPanel/Panel/TableLock","UpPanel/Panel/SweetPot",
													"UpPanel/Panel/WramingPot","UpPanel/Panel/IfBakeBad","UpPanel/Panel/IcePowder",
													"UpBtn","UpPanel/Panel/BunPos","ReStore",
			"Descrption"
		};
		foreach (var childStr in list)
		{
			// btnObj is declared inside the loop, so each listener captures its own transform and
			// not the last one found.
			var btnObj = transform.Find (childStr);
			if(btnObj!=null)
			{
				var btn = btnObj.GetComponent<Button> ();
				if(btn!=null)
				{
					btn.onClick.AddListener(delegate{
						OnClick (btnObj);});
				}
			}
		}
	}
	/// <summary>
	/// Keeps both balances at zero or above, writes them to the on-screen texts and saves them. A
	/// balance whose key has never been written is neither clamped nor saved. The diamond balance
	/// is saved only when the UpdateDiamonds text object was found.
	/// </summary>
	private void updateData()
	{
		if (PlayerPrefs.HasKey("TotalCoins")) {
			
			// For example, TotalCoins of -50 is set to 0 before it is shown and saved.
			if (TotalCoins <= 0) {
				
				TotalCoins = 0;
			}
			
			if (UpCoins != null) {
				
				UpCoins.GetComponent<Text> ().text = "" + TotalCoins;
			}
			
			PlayerPrefs.SetFloat ("TotalCoins", TotalCoins);
		}
		if (PlayerPrefs.HasKey("Diamond")) {
			if (Diamonds <= 0) {
				Diamonds = 0;
			}
			if (UpDiamonds != null) {
				UpDiamonds.GetComponent<Text> ().text = "" + Diamonds;
				PlayerPrefs.SetFloat ("Diamond", Diamonds);
			}
			

		}
	}
	/// <summary>
	/// 咖啡机升级
	/// </summary>
	public void UpdateCoalData()
	{
		// Saves the current coffee-machine level and reads it back. Level 2 lights star1 and shows
		// Coal2; level 3 lights star1 and star2 and shows Coal3. Any other value, including level
		// 1, leaves the scene unchanged.
		PlayerPrefs.SetString ("SaveColdTea",SaveColdTea);
		SaveColdTea = PlayerPrefs.GetString ("SaveColdTea");
		updateData ();
		if (SaveColdTea == "SaveColdTea2") {
			transform.Find ("UpPanel/Panel/CoalMachineUp/star1/s").gameObject.SetActive (true);
			coalMachine.GetComponent<Image> ().sprite = Resources.Load ("Food/Coal2", typeof(Sprite)) as Sprite;
		} else if (SaveColdTea == "SaveColdTea3") {
			transform.Find ("UpPanel/Panel/CoalMachineUp/star1/s").gameObject.SetActive (true);
			transform.Find ("UpPanel/Panel/CoalMachineUp/star2/s").gameObject.SetActive (true);
			coalMachine.GetComponent<Image> ().sprite = Resources.Load ("Food/Coal3", typeof(Sprite)) as Sprite;
			WillUp.sprite = Resources.Load ("Upgrade/Yes", typeof(Sprite)) as Sprite;
			WillUp.SetNativeSize ();
		}

	}
	/// <summary>
	/// 煎牛排位置升级
	/// </summary>
	public void UpdateBeafPanData()
	{
		// Level 2 turns on the AutoDishManager of the first pot, and level 3 turns on both pots.
		// Level 1 or any other value changes nothing.
		PlayerPrefs.SetString ("SaveBakePosition",SaveBakePosition);
		SaveBakePosition = PlayerPrefs.GetString ("SaveBakePosition");
		updateData ();

		if (SaveBakePosition == "SaveBakePosition2") {
			transform.Find ("UpPanel/Panel/BeefFryingPan/star1/s").gameObject.SetActive (true);
			Pot [0].GetComponent<AutoDishManager> ().enabled = true;
			WillUp.SetNativeSize ();
		} else if (SaveBakePosition == "SaveBakePosition3") {
			// Level 3 lights star1 and star2.
			transform.Find ("UpPanel/Panel/BeefFryingPan/star1/s").gameObject.SetActive (true);
			transform.Find ("UpPanel/Panel/BeefFryingPan/star2/s").gameObject.SetActive (true);
			Pot [0].GetComponent<AutoDishManager> ().enabled = true;
			Pot [1].GetComponent<AutoDishManager> ().enabled = true;
			WillUp.sprite = Resources.Load ("Upgrade/Yes", typeof(Sprite)) as Sprite;
			WillUp.SetNativeSize ();
		}
	}
	/// <summary>
	/// 升级位置
	/// </summary>
	public void UpdateTableData()
	{
		// Level N lights star1 to star(N-1) and removes the Lock child of Plate2 to PlateN. For
		// example, level 4 lights stars 1 to 3 and unlocks Plate2, Plate3 and Plate4. Level 1
		// unlocks nothing.
		PlayerPrefs.SetString ("SaveBakeTable",SaveBakeTable);
		SaveBakeTable = PlayerPrefs.GetString ("SaveBakeTable");
		updateData ();

		// Each Find is checked before Destroy, so the method can run again after some locks are
		// already gone, as it does on every table purchase.
		if (SaveBakeTable == "SaveBakeTable2") {
			transform.Find ("UpPanel/Panel/TableLock/star1/s").gameObject.SetActive (true);
			if(PlatePosition.transform.Find ("Plate2/Lock")!=null) {
				Destroy (PlatePosition.transform.Find ("Plate2/Lock").gameObject);
			}
		} else if (SaveBakeTable == "SaveBakeTable3") {
			transform.Find ("UpPanel/Panel/TableLock/star1/s").gameObject.SetActive (true);
			if(PlatePosition.transform.Find ("Plate2/Lock")!=null)
			{
				Destroy (PlatePosition.transform.Find ("Plate2/Lock").gameObject);
			}
			transform.Find ("UpPanel/Panel/TableLock/star2/s").gameObject.SetActive (true);
			if(PlatePosition.transform.Find ("Plate3/Lock")!=null)
			{
				Destroy (PlatePosition.transform.Find ("Plate3/Lock").gameObject);
			}
		}else if (SaveBakeTable == "SaveBakeTable4") {
			transform.Find ("UpPanel/Panel/TableLock/star1/s").gameObject.SetActive (true);
			if(PlatePosition.transform.Find ("Plate2/Lock")!=null) {
				Destroy (PlatePosition.transform.Find ("Plate2/Lock").gameObject);
			}
			transform.Find ("UpPanel/Panel/TableLock/star2/s").gameObject.SetActive (true);
			if(PlatePosition.transform.Find ("Plate3/Lock")!=null)
			{
				Destroy (PlatePosition.transform.Find ("Plate3/Lock").gameObject);
			}
			transform.Find ("UpPanel/Panel/TableLock/star3/s").gameObject.SetActive (true);
			if(PlatePosition.transform.Find ("Plate4/Lock")!=null)
			{
				Destroy (PlatePosition.transform.Find ("Plate4/Lock").gameObject);
			}
		}
		
		else if (SaveBakeTable == "SaveBakeTable5") {
			transform.Find ("UpPanel/Panel/TableLock/star1/s").gameObject.SetActive (true);
			if(PlatePosition.transform.Find ("Plate2/Lock")!=null)
			{
				Destroy (PlatePosition.transform.Find ("Plate2/Lock").gameObject);
			}
			transform.Find ("UpPanel/Panel/TableLock/star2/s").gameObject.SetActive (true);
			if(PlatePosition.transform.Find ("Plate3/Lock")!=null)
			{
				Destroy (PlatePosition.transform.Find ("Plate3/Lock").gameObject);
			}
			transform.Find ("UpPanel/Panel/TableLock/star3/s").gameObject.SetActive (true);
			if(PlatePosition.transform.Find ("Plate4/Lock")!=null)
			{
				Destroy (PlatePosition.transform.Find ("Plate4/Lock").gameObject);
			}
			transform.Find ("UpPanel/Panel/TableLock/star4/s").gameObject.SetActive (true);
			if(PlatePosition.transform.Find ("Plate5/Lock")!=null)
			{
				Destroy (PlatePosition.transform.Find ("Plate5/Lock").gameObject);
			}
		}
		else if(SaveBakeTable == "SaveBakeTable6"){
			transform.Find ("UpPanel/Panel/TableLock/star1/s").gameObject.SetActive (true);
			if(PlatePosition.transform.Find ("Plate2/Lock")!=null)
			{
				Destroy (PlatePosition.transform.Find ("Plate2/Lock").gameObject);
			}
			transform.Find ("UpPanel/Panel/TableLock/star2/s").gameObject.SetActive (true);
			if(PlatePosition.transform.Find ("Plate3/Lock")!=null)
			{
				Destroy (PlatePosition.transform.Find ("Plate3/Lock").gameObject);
			}
			transform.Find ("UpPanel/Panel/TableLock/star3/s").gameObject.SetActive (true);
			if(PlatePosition.transform.Find ("Plate4/Lock")!=null)
			{
				Destroy (PlatePosition.transform.Find ("Plate4/Lock").gameObject);
			}
			transform.Find ("UpPanel/Panel/TableLock/star4/s").gameObject.SetActive (true);
			if(PlatePosition.transform.Find ("Plate5/Lock")!=null)
			{
				Destroy (PlatePosition.transform.Find ("Plate5/Lock").gameObject);
			}
			transform.Find ("UpPanel/Panel/TableLock/star5/s").gameObject.SetActive (true);
			if(PlatePosition.transform.Find ("Plate6/Lock")!=null)
			{
				Destroy (PlatePosition.transform.Find ("Plate6/Lock").gameObject);
			}
		}
		// This check is separate from the chain above, so it runs after level 6 has unlocked
		// Plate2 to Plate6.
		if (SaveBakeTable == "SaveBakeTable6")
		{
			// The last level, 6, shows the "Yes" sprite, as every upgrade does at its last level.
			WillUp.sprite = Resources.Load ("Upgrade/Yes", typeof(Sprite)) as Sprite;
			WillUp.SetNativeSize ();
		}
	

		
	}

	/// <summary>
	/// Level 2 lights star1 and activates the MoneyCat child of the MainManager object, which has
	/// to exist in the scene.
	/// </summary>
	public void UpdateWramData()
	{
		PlayerPrefs.SetString ("SaveMoneyCat",SaveMoneyCat);
		SaveMoneyCat = PlayerPrefs.GetString ("SaveMoneyCat");
		updateData ();
		if (SaveMoneyCat == "SaveMoneyCat2") {
			transform.Find ("UpPanel/Panel/WramingPot/star1/s").gameObject.SetActive (true);
			MainUpObj.transform.Find("MoneyCat").gameObject.SetActive (true);
			WillUp.sprite = Resources.Load ("Upgrade/Yes", typeof(Sprite)) as Sprite;
			WillUp.SetNativeSize ();
		}

	}

	/// <summary>
	/// Only the value "NoBakeBad" changes the scene: it lights star1 and shows the Yes sprite.
	/// </summary>
	public void UpdateIfBakeBadData()
	{
		PlayerPrefs.SetString ("IfBakeBad",IfBakeBad);
		IfBakeBad = PlayerPrefs.GetString ("IfBakeBad");
		updateData ();
		if (IfBakeBad == "NoBakeBad") {
			transform.Find ("UpPanel/Panel/IfBakeBad/star1/s").gameObject.SetActive (true);
			WillUp.sprite = Resources.Load ("Upgrade/Yes", typeof(Sprite)) as Sprite;
			WillUp.SetNativeSize ();
		}
	}

	public void UpdateIcePowderData()
	{
		// Like every Update*Data method, this saves the level and then the coin and diamond
		// balances through updateData.
		PlayerPrefs.SetString ("SaveIcePowderLevel",SaveIcePowderLevel);
		SaveIcePowderLevel = PlayerPrefs.GetString ("SaveIcePowderLevel");
		updateData ();
		if (SaveIcePowderLevel == "SaveIcePowderLevel2") {
			transform.Find ("UpPanel/Panel/IcePowder/star1/s").gameObject.SetActive (true);
			WillUp.sprite = Resources.Load ("Upgrade/Yes", typeof(Sprite)) as Sprite;
			WillUp.SetNativeSize ();
		}
	}

	/// <summary>
	/// Handles every wired button. Panel actions load levels or resume play. Item buttons select
	/// what to buy, and UpBtn buys it. Cases that end with break reach the UI refresh at the
	/// bottom; cases that return skip it.
	/// </summary>
	private void OnClick(Transform sender)
	{
		// Runs once, on the first click on the MachineUp panel: it stops the Close button's
		// PlayAni and fixes its scale at 1.5.
		if(stopStartAni!=null&&stopStartAni.Equals("mac"))
		{
			GameObject closeBtn = transform.Find ("Close").gameObject;
			closeBtn.GetComponent<PlayAni> ().enabled = false;
			closeBtn.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
			stopStartAni = "BeenStop";
		}
		// The click sound plays for every button, including buttons that have no case below.
		if (SoundOpen) {
			aui.Play ();
		}
		switch (sender.name) {
		// Resumes play by restoring the time scale, clearing the pause flag and destroying this
		// panel.
		case "GoOn":
			Time.timeScale = 1;
			PuaseGame = false;
			Destroy (gameObject);
			break;
		case "MainMenu":
			MadLevelManager.MadLevel.LoadLevelByName("Main");
			break;
		case "Setting":
			MadLevelManager.MadLevel.ReloadCurrent();
			break;
		case "ReStart":
			MadLevelManager.MadLevel.LoadLevelByName("LevelSelect");
			break;
		case "Back":
			break;
		case "Next":
			break;
		case "ReStore":
			break;
		case "Achievement":
			break;
		case "MainMenuPanel":
			MadLevelManager.MadLevel.LoadLevelByName("LevelSelect");
			break;
		case "Restart":
			MadLevelManager.MadLevel.ReloadCurrent();
			break;
		// On an object named GameFail this button does nothing except play the sound and refresh.
		case "Upgrade":
			if(name!="GameFail")
				MadLevelManager.MadLevel.LoadNext();
			break;
		// IfBakeBad is the only item button that does not reset UpClick and call des() before it
		// builds its display. It does both after the prices are set.
		case "IfBakeBad":
			Destroy(BtnDisplay);
			WillUp.transform.localScale = Vector3.one;
			BtnDisplay = Instantiate(Resources.Load("Upgrade/ClickDisplay",typeof(GameObject)))as GameObject;
			BtnDisplay.transform.SetParent( transform.Find("UpPanel/Panel/IfBakeBad"),false);
			WillUp.sprite = Resources.Load ("Food/IfBakeBad",typeof(Sprite))as Sprite;
			// The price of 6000 coins and 12 diamonds is shown only when the value is "BakBad".
			// Any other value shows 0 and the Yes sprite.
			if(IfBakeBad=="BakBad"){
				UpCoinsNumber.GetComponent<Text>().text = "6000";
				UpDiamondsNumber.GetComponent<Text>().text = "12";
			}else{
				UpCoinsNumber.GetComponent<Text>().text = "0";
				UpDiamondsNumber.GetComponent<Text>().text = "0";
				WillUp.sprite = Resources.Load("Upgrade/Yes",typeof(Sprite))as Sprite;
			}
			
			
			UpClick = 0;	
			des();
			break;
		// Each item case first destroys the old highlight and parents a new ClickDisplay under the
		// chosen item, with worldPositionStays false, so it takes the item's layout.
		case "CoalMachineUp":
			UpClick = 1;
			des();
			Destroy(BtnDisplay);
			WillUp.transform.localScale = Vector3.one;
			// Prices shown for the coffee machine: level 1 to 2 is 6000 coins and 12 diamonds,
			// level 2 to 3 is 10000 and 16, as UpBtn charges. Any other value counts as maxed.
			if(SaveColdTea == "SaveColdTea1"){
				BtnDisplay = Instantiate(Resources.Load("Upgrade/ClickDisplay",typeof(GameObject)))as GameObject;
				BtnDisplay.transform.SetParent( transform.Find("UpPanel/Panel/CoalMachineUp"),false);
				WillUp.sprite = Resources.Load ("Food/Coal2",typeof(Sprite))as Sprite;
				WillUp.SetNativeSize ();
				UpCoinsNumber.GetComponent<Text>().text = "6000";
				UpDiamondsNumber.GetComponent<Text>().text = "12";
			}else if(SaveColdTea == "SaveColdTea2"){
				BtnDisplay = Instantiate(Resources.Load("Upgrade/ClickDisplay",typeof(GameObject)))as GameObject;
				BtnDisplay.transform.SetParent( transform.Find("UpPanel/Panel/CoalMachineUp"),false);
				WillUp.sprite = Resources.Load ("Food/Coal3",typeof(Sprite))as Sprite;
				WillUp.SetNativeSize ();
				UpCoinsNumber.GetComponent<Text>().text = "10000";
				UpDiamondsNumber.GetComponent<Text>().text = "16";
			}else{
				BtnDisplay = Instantiate(Resources.Load("Upgrade/ClickDisplay",typeof(GameObject)))as GameObject;
				BtnDisplay.transform.SetParent( transform.Find("UpPanel/Panel/CoalMachineUp"),false);
				WillUp.sprite = Resources.Load("Upgrade/Yes",typeof(Sprite))as Sprite;
				WillUp.SetNativeSize ();
				UpCoinsNumber.GetComponent<Text>().text = "0";
				UpDiamondsNumber.GetComponent<Text>().text = "0";
			}
			
				
			break;
		// Prices shown for the frying pan: level 1 to 2 costs 3000 coins and 6 diamonds, and level
		// 2 to 3 costs 6000 and 12, which match what UpBtn charges. The preview is scaled to 0.7.
		case"BeefFryingPan":
			UpClick = 2;
			des();
			Destroy(BtnDisplay);
			BtnDisplay = Instantiate(Resources.Load("Upgrade/ClickDisplay",typeof(GameObject)))as GameObject;
			
			BtnDisplay.transform.SetParent( transform.Find("UpPanel/Panel/BeefFryingPan"),false);
			if(SaveBakePosition == "SaveBakePosition1"){
				UpCoinsNumber.GetComponent<Text>().text = "3000";
				UpDiamondsNumber.GetComponent<Text>().text = "6";
				WillUp.sprite = Resources.Load ("Food/BakeUp",typeof(Sprite))as Sprite;
				WillUp.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
				WillUp.SetNativeSize ();
				// Level 1 returns here, so this click does not reach the UI refresh at the bottom.
				return;
			}else if(SaveBakePosition == "SaveBakePosition2"){
				UpCoinsNumber.GetComponent<Text>().text = "6000";
				UpDiamondsNumber.GetComponent<Text>().text = "12";
				WillUp.sprite = Resources.Load ("Food/BakeUp",typeof(Sprite))as Sprite;
				WillUp.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
				WillUp.SetNativeSize ();
			}
			break;
		// Prices shown for tables rise by level: 2000/2, 3000/4, 4000/6, 5000/8, 6000/10, for
		// levels 1 to 5. Level 6 or any other value shows 0 and the Yes sprite.
		case "TableLock":
			
			UpClick = 3;
			des();
			Destroy(BtnDisplay);
			WillUp.transform.localScale = Vector3.one;
			BtnDisplay = Instantiate(Resources.Load("Upgrade/ClickDisplay",typeof(GameObject)))as GameObject;
			BtnDisplay.transform.SetParent( transform.Find("UpPanel/Panel/TableLock"),false);
			UpDiamondsNumber.GetComponent<Text>().text = "0";
			WillUp.sprite = Resources.Load ("Food/Plate",typeof(Sprite))as Sprite;
			WillUp.SetNativeSize ();
			if(SaveBakeTable == "SaveBakeTable1"){
				UpCoinsNumber.GetComponent<Text>().text = "2000";
				UpDiamondsNumber.GetComponent<Text>().text = "2";
			}else if(SaveBakeTable == "SaveBakeTable2"){
				UpCoinsNumber.GetComponent<Text>().text = "3000";
				UpDiamondsNumber.GetComponent<Text>().text = "4";
			}else if(SaveBakeTable == "SaveBakeTable3"){
				UpCoinsNumber.GetComponent<Text>().text = "4000";
				UpDiamondsNumber.GetComponent<Text>().text = "6";
			}else if(SaveBakeTable == "SaveBakeTable4"){
				UpCoinsNumber.GetComponent<Text>().text = "5000";
				UpDiamondsNumber.GetComponent<Text>().text = "8";
			}else if(SaveBakeTable == "SaveBakeTable5"){
				UpCoinsNumber.GetComponent<Text>().text = "6000";
				UpDiamondsNumber.GetComponent<Text>().text = "10";
			}else{
				WillUp.sprite = Resources.Load ("Upgrade/Yes",typeof(Sprite))as Sprite;
				WillUp.SetNativeSize ();
				UpCoinsNumber.GetComponent<Text>().text = "0";
				UpDiamondsNumber.GetComponent<Text>().text = "0";
			}
			// Returns instead of breaking, so selecting tables never reaches the UI refresh at the
			// bottom.
			return;
		case "IcePowder":
			print("do");
			Destroy(BtnDisplay);
			WillUp.transform.localScale = Vector3.one;
			BtnDisplay = Instantiate(Resources.Load("Upgrade/ClickDisplay",typeof(GameObject)))as GameObject;
			BtnDisplay.transform.SetParent( transform.Find("UpPanel/Panel/IcePowder"),false);
			WillUp.sprite = Resources.Load ("HotPot/Ice",typeof(Sprite))as Sprite;
			WillUp.SetNativeSize ();
			// Only level 1 shows a price of 6000 coins and 12 diamonds. Any other value is shown
			// as maxed.
			if(SaveIcePowderLevel == "SaveIcePowderLevel1"){
				UpCoinsNumber.GetComponent<Text>().text = "6000";
				UpDiamondsNumber.GetComponent<Text>().text = "12";
			}else{
				UpCoinsNumber.GetComponent<Text>().text = "0";
				UpDiamondsNumber.GetComponent<Text>().text = "0";
				WillUp.sprite = Resources.Load("Upgrade/Yes",typeof(Sprite))as Sprite;
			}
			
			
			
			UpClick = 4;
			des();
			break;
		case "WramingPot":
			print("do");
			Destroy(BtnDisplay);
			WillUp.transform.localScale = Vector3.one;
			BtnDisplay = Instantiate(Resources.Load("Upgrade/ClickDisplay",typeof(GameObject)))as GameObject;
			BtnDisplay.transform.SetParent( transform.Find("UpPanel/Panel/WramingPot"),false);
			WillUp.sprite = Resources.Load ("Food/Water",typeof(Sprite))as Sprite;
			WillUp.SetNativeSize ();
			// Only level 1 shows a price of 6000 coins and 12 diamonds. Any other value is shown
			// as maxed.
			if(SaveMoneyCat == "SaveMoneyCat1"){
				UpCoinsNumber.GetComponent<Text>().text = "6000";
				UpDiamondsNumber.GetComponent<Text>().text = "12";
			}else{
				UpCoinsNumber.GetComponent<Text>().text = "0";
				UpDiamondsNumber.GetComponent<Text>().text = "0";
				WillUp.sprite = Resources.Load("Upgrade/Yes",typeof(Sprite))as Sprite;
			}
			
			
			
			UpClick = 5;
			des();
			break;
		// Buys the item chosen by UpClick. At the top level it shows the UpFail popup; with too
		// little money it shows the MoreMoney popup and stops. Otherwise it subtracts the price,
		// sets the price texts, moves the level on and calls the matching Update*Data method to
		// save and redraw.
		case "UpBtn":
			print(UpClick);
			switch(UpClick)
			{
			case 0:
				if(IfBakeBad=="NoBakeBad")
				{
					// The popup is created only while none exists. If one is already open, the
					// code falls through to break and the UI refresh runs instead.
					if(UpFail==null)
					{
						UpFail = Instantiate(Resources.Load("Upgrade/UpFail",typeof(GameObject)))as GameObject;
						
						UpFail.transform.SetParent(transform.parent,false);
						return;
					}
				}else{
					// The checks use <, so exact amounts are enough: 6000 coins and 12 diamonds
					// leave 0 and 0.
					if(TotalCoins<6000||Diamonds<12)
					{
						// MoreMoney is parented to this panel's parent, so it sits beside the
						// panel, and at most one copy is kept.
						if(MoreMoney==null)
						{
							MoreMoney = Instantiate(Resources.Load("Upgrade/MoreMoney",typeof(GameObject)))as GameObject;
							MoreMoney.transform.SetParent(transform.parent,false);
						}
						return;
					}
					// IfBakeBad is set before UpdateIfBakeBadData runs, so the new value is the
					// one saved to PlayerPrefs.
					TotalCoins-=6000;
					Diamonds-=12;
					UpCoinsNumber.GetComponent<Text> ().text = "0";
					UpDiamondsNumber.GetComponent<Text> ().text = "0";
					IfBakeBad = "NoBakeBad";
					UpdateIfBakeBadData();
				}
				break;
			case 1:
				getString = SaveColdTea;
				if(getString=="SaveColdTea3")
				{
					if(UpFail==null)
					{
						
						UpFail = Instantiate(Resources.Load("Upgrade/UpFail",typeof(GameObject)))as GameObject;
						
						UpFail.transform.SetParent(transform.parent,false);
						return;
					}
				}else
				{
					print("do1");
					// Two-step coffee-machine upgrade. For example, 7000 coins and 15 diamonds at
					// level 1 become 1000 and 3, the level becomes SaveColdTea2, and the next
					// price of 10000 and 16 is shown.
					if(getString == "SaveColdTea1")
					{
						if(TotalCoins<6000||Diamonds<12)
						{
							if(MoreMoney==null)
							{
								
								MoreMoney = Instantiate(Resources.Load("Upgrade/MoreMoney",typeof(GameObject)))as GameObject;
								MoreMoney.transform.SetParent(transform.parent,false);
							}
							return;
						}
						// The level field must change before UpdateCoalData is called, because
						// that method saves and draws from the field.
						TotalCoins-=6000;
						Diamonds-=12;
						UpCoinsNumber.GetComponent<Text>().text = "10000";
						UpDiamondsNumber.GetComponent<Text>().text = "16";
						SaveColdTea = "SaveColdTea2";
						WillUp.sprite = Resources.Load ("Food/Coal3",typeof(Sprite))as Sprite;
						UpdateCoalData ();
						return;
					}else if(getString == "SaveColdTea2")
					{
						if(TotalCoins<10000||Diamonds<16)
						{
							if(MoreMoney==null)
							{
								
								MoreMoney = Instantiate(Resources.Load("Upgrade/MoreMoney",typeof(GameObject)))as GameObject;
								MoreMoney.transform.SetParent(transform.parent,false);
							}
							return;
						}
						TotalCoins-=10000;
						Diamonds-=16;
						UpCoinsNumber.GetComponent<Text>().text = "0";
						UpDiamondsNumber.GetComponent<Text>().text = "0";
						SaveColdTea = "SaveColdTea3";
						UpdateCoalData ();
						return;
					}
				}
				break;
			// Same pattern for the frying pan: level 1 to 2 costs 3000 coins and 6 diamonds, and
			// level 2 to 3 costs 6000 and 12. Each step enables one more pot through
			// UpdateBeafPanData.
			case 2:
				getString = SaveBakePosition;
				if(SaveBakePosition=="SaveBakePosition3")
				{
					if(UpFail==null)
					{
						
						UpFail = Instantiate(Resources.Load("Upgrade/UpFail",typeof(GameObject)))as GameObject;
						UpFail.transform.SetParent(transform.parent,false);
						return;
					}
				}else{
					if(getString=="SaveBakePosition1")
					{
						if(TotalCoins<3000||Diamonds<6)
						{
							if(MoreMoney==null)
							{
								MoreMoney = Instantiate(Resources.Load("Upgrade/MoreMoney",typeof(GameObject)))as GameObject;
								MoreMoney.transform.SetParent(transform.parent,false);
							}
							return;
						}
						TotalCoins-=3000;
						Diamonds-=6;
						UpCoinsNumber.GetComponent<Text>().text = "6000";
						UpDiamondsNumber.GetComponent<Text>().text = "12";
						SaveBakePosition = "SaveBakePosition2";
						WillUp.sprite = Resources.Load ("Food/BakeUp",typeof(Sprite))as Sprite;
						UpdateBeafPanData ();
						return;
					}else if(getString=="SaveBakePosition2")
					{
						if(TotalCoins<6000||Diamonds<12)
						{
							if(MoreMoney==null)
							{
								MoreMoney = Instantiate(Resources.Load("Upgrade/MoreMoney",typeof(GameObject)))as GameObject;
								MoreMoney.transform.SetParent(transform.parent,false);
							}
							return;
						}
						TotalCoins-=6000;
						Diamonds-=12;
						UpCoinsNumber.GetComponent<Text>().text = "0";
						UpDiamondsNumber.GetComponent<Text>().text = "0";
						SaveBakePosition = "SaveBakePosition3";
						WillUp.sprite = Resources.Load ("Food/BakeUp",typeof(Sprite))as Sprite;
						UpdateBeafPanData ();
						return;
					}
				}
				break;
			// Table purchases go up one level at a time, from 1 to 6. After each purchase the
			// price texts are set to 0 until the TableLock button is clicked again.
			case 3:
				if(SaveBakeTable == "SaveBakeTable6")
				{
					if(UpFail==null)
					{
						UpFail = Instantiate(Resources.Load("Upgrade/UpFail",typeof(GameObject)))as GameObject;
						
						UpFail.transform.SetParent(transform.parent,false);
						return;
					}
				}else
				{
					if(SaveBakeTable == "SaveBakeTable1")
					{
						// Each table step uses the same prices that the TableLock case shows for
						// that level, so these two places have to be changed together.
						if(TotalCoins<2000||Diamonds<2)
						{
							if(MoreMoney==null)
							{
								MoreMoney = Instantiate(Resources.Load("Upgrade/MoreMoney",typeof(GameObject)))as GameObject;
								MoreMoney.transform.SetParent(transform.parent,false);
							}
							return;
						}
						TotalCoins-=2000;
						Diamonds-=2;
						UpCoinsNumber.GetComponent<Text>().text = "0";
						UpDiamondsNumber.GetComponent<Text>().text = "0";
						SaveBakeTable = "SaveBakeTable2";
						UpdateTableData ();
						return;
					}
					else if(SaveBakeTable == "SaveBakeTable2")
					{
						if(TotalCoins<3000||Diamonds<4)
						{
							if(MoreMoney==null)
							{
								MoreMoney = Instantiate(Resources.Load("Upgrade/MoreMoney",typeof(GameObject)))as GameObject;
								MoreMoney.transform.SetParent(transform.parent,false);
							}
							return;
						}
						TotalCoins-=3000;
						Diamonds-=4;
						UpCoinsNumber.GetComponent<Text>().text = "0";
						UpDiamondsNumber.GetComponent<Text>().text = "0";
						SaveBakeTable = "SaveBakeTable3";
						UpdateTableData ();
						return;
					}
					else if(SaveBakeTable == "SaveBakeTable3")
					{
						if(TotalCoins<4000||Diamonds<6)
						{
							if(MoreMoney==null)
							{
								MoreMoney = Instantiate(Resources.Load("Upgrade/MoreMoney",typeof(GameObject)))as GameObject;
								MoreMoney.transform.SetParent(transform.parent,false);
							}
							return;
						}
						TotalCoins-=4000;
						Diamonds-=6;
						UpCoinsNumber.GetComponent<Text>().text = "0";
						UpDiamondsNumber.GetComponent<Text>().text = "0";
						SaveBakeTable = "SaveBakeTable4";
						UpdateTableData ();
						return;
					}
					 else if(SaveBakeTable == "SaveBakeTable4")
					{
						if(TotalCoins<5000||Diamonds<8)
						{
							if(MoreMoney==null)
							{
								MoreMoney = Instantiate(Resources.Load("Upgrade/MoreMoney",typeof(GameObject)))as GameObject;
								MoreMoney.transform.SetParent(transform.parent,false);
							}
							return;
						}
						TotalCoins-=5000;
						Diamonds-=8;
						UpCoinsNumber.GetComponent<Text>().text = "0";
						UpDiamondsNumber.GetComponent<Text>().text = "0";
						SaveBakeTable = "SaveBakeTable5";
						UpdateTableData ();
						return;
					}
					else if(SaveBakeTable == "SaveBakeTable5"){
						if(TotalCoins<6000||Diamonds<10)
						{
							if(MoreMoney==null)
							{
								
								MoreMoney = Instantiate(Resources.Load("Upgrade/MoreMoney",typeof(GameObject)))as GameObject;
								MoreMoney.transform.SetParent(transform.parent,false);
							}
							return;
						}
						TotalCoins-=6000;
						Diamonds-=10;
						UpCoinsNumber.GetComponent<Text>().text = "0";
						UpDiamondsNumber.GetComponent<Text>().text = "0";
						SaveBakeTable = "SaveBakeTable6";
						UpdateTableData ();
						return;
					}
				}
				break;
			// A single-step upgrade from level 1 to level 2. Any other value matches neither
			// branch and only reaches the refresh.
			case 4:
				if(SaveIcePowderLevel == "SaveIcePowderLevel2")
				{
					if(UpFail==null)
					{
						UpFail = Instantiate(Resources.Load("Upgrade/UpFail",typeof(GameObject)))as GameObject;
						UpFail.transform.SetParent(transform.parent,false);
						return;
					}
				}else if(SaveIcePowderLevel == "SaveIcePowderLevel1")
				{
					if(TotalCoins<6000||Diamonds<12)
					{
						if(MoreMoney==null)
						{
							MoreMoney = Instantiate(Resources.Load("Upgrade/MoreMoney",typeof(GameObject)))as GameObject;
							MoreMoney.transform.SetParent(transform.parent,false);
						}
						return;
					}
					TotalCoins-=6000;
					Diamonds-=12;
					UpCoinsNumber.GetComponent<Text>().text = "0";
					UpDiamondsNumber.GetComponent<Text>().text = "0";
					SaveIcePowderLevel = "SaveIcePowderLevel2";
					// UpdateIcePowderData calls updateData, so this purchase saves the balances
					// right away, as every other purchase does.
					UpdateIcePowderData ();
					return;
				}
				break;
			// A single-step upgrade of the money cat. Buying it activates the MoneyCat object
			// through UpdateWramData.
			case 5:
				getString = SaveMoneyCat;
				if(getString=="SaveMoneyCat2")
				{
					if(UpFail==null)
					{
						UpFail = Instantiate(Resources.Load("Upgrade/UpFail",typeof(GameObject)))as GameObject;
						UpFail.transform.SetParent(transform.parent,false);
						return;
					}
				}
				else if(getString=="SaveMoneyCat1")
				{
					if(TotalCoins<6000||Diamonds<12)
					{
						if(MoreMoney==null)
						{
							MoreMoney = Instantiate(Resources.Load("Upgrade/MoreMoney",typeof(GameObject)))as GameObject;
							MoreMoney.transform.SetParent(transform.parent,false);
						}
						return;
					}
					TotalCoins-=6000;
					Diamonds-=12;
					UpCoinsNumber.GetComponent<Text>().text = "0";
					UpDiamondsNumber.GetComponent<Text>().text = "0";
					SaveMoneyCat = "SaveMoneyCat2";
					UpdateWramData ();
					return;
				}
				break;
			}
			break;
		}
		// The refresh is skipped when no object named "UI (1)" exists. Otherwise it sets the
		// UpdateUI flag on its MainUIData.
		ui1 = GameObject.Find ("UI (1)");
		if(ui1==null)
		{
			return;
		}
		MainUIData mainUIData = ui1.GetComponent<MainUIData> ();
		mainUIData.UpdateUI = true;
		// Only the upgrade panel has the picture.
		if(WillUp!=null)
			WillUp.SetNativeSize ();
	}

	/// <summary>
	/// Replaces the description popup with the one for the current UpClick and parents it to this
	/// panel. A value outside 0 to 5 removes the old popup and shows none.
	/// </summary>
	private void des()
	{
		if(DesObj!=null)
		{
			Destroy(DesObj);
		}
		switch(UpClick)
		{
		case 0:
			DesObj = Instantiate(Resources.Load("Upgrade/IfBakeBadDes",typeof(GameObject)))as GameObject;
			DesObj.transform.SetParent(transform,false);
			break;
		case 1:
			DesObj = Instantiate(Resources.Load("Upgrade/CoffeeDes",typeof(GameObject)))as GameObject;
			DesObj.transform.SetParent(transform,false);
			break;
		case 2:
			DesObj = Instantiate(Resources.Load("Upgrade/BakeBoxDes",typeof(GameObject)))as GameObject;
			DesObj.transform.SetParent(transform,false);
			break;
		case 3:
			DesObj = Instantiate(Resources.Load("Upgrade/TableDes",typeof(GameObject)))as GameObject;
			DesObj.transform.SetParent(transform,false);
			break;
		case 4:
			DesObj = Instantiate(Resources.Load("Upgrade/IcePowderDes",typeof(GameObject)))as GameObject;
			DesObj.transform.SetParent(transform,false);
			break;
		case 5:
			DesObj = Instantiate(Resources.Load("Upgrade/MonryCatDes",typeof(GameObject)))as GameObject;
			DesObj.transform.SetParent(transform,false);
			break;
		}
	}
}
