/*
 * Shared static game state, with a Start that loads it from PlayerPrefs. Subclasses such as
 * coaladd and DestoryItself read flags like SoundOpen. When no firstTop key exists, Start writes
 * default strings for six settings. It then reads those settings back, maps the ice powder level
 * to SaveIcePowder and loads XP and level. It removes the ADPos object when NoAd is saved, and
 * refreshes the daily PlayTimes count.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Top : MonoBehaviour {
	public static bool MusicOpen = true;
	public static bool SoundOpen = true;
	public static int FirstGameTime;
	public static float TotalXP;
	public static float TotalLevel;
	public static float Diamonds;
	public static float TotalCoins;
	public static string SaveCoal;
	public static string SaveBeafPan;
	public static string Bun;
	public static string SaveTable;
	public static string SavePot;
	public static string SaveWarmingPot;
	public static string SaveChipDisc;
	public static string SaveJuiceMachine;
	public static string SaveMilkTea;
	public static string SaveBakeBox;
	public static string SavePiazzaTable;
	public static float JuiceComplateTime;
	public static string juiceComplate;
	public static int EggTartNumber;
	public static int ThrowBadTimes;
	public static int PlayTimes;
	public static int NoAd;

	public static string SaveColdTea;
	public static string SaveBakeTable;
	public static string SaveMoneyCat;
	public static string SaveBakePosition;

	public static float SaveIcePowder;
	private static string SaveLast;
	public static string IfBakeBad;
	public static string SaveIcePowderLevel;
	public static bool PuaseGame;

	private string firstTop;
	// Use this for initialization
	public void Start () {
        // Only this block assigns the six defaults. When the key exists, the statics keep their
        // current values as fallbacks for the reads below.
        if (!PlayerPrefs.HasKey ("firstTop")) {
			SaveColdTea = "SaveColdTea1";
			SaveBakeTable = "SaveBakeTable1";
			SaveMoneyCat = "SaveMoneyCat1";
			SaveBakePosition = "SaveBakePosition1";
			IfBakeBad = "BakBad";
			SaveIcePowderLevel = "SaveIcePowderLevel1";

			PlayerPrefs.SetString ("SaveColdTea",SaveColdTea);
			PlayerPrefs.SetString ("SaveBakeTable",SaveBakeTable);
			PlayerPrefs.SetString ("SaveMoneyCat",SaveMoneyCat);
			PlayerPrefs.SetString ("SaveBakePosition",SaveBakePosition);
			PlayerPrefs.SetString ("IfBakeBad",IfBakeBad);
			PlayerPrefs.SetString ("SaveIcePowderLevel",SaveIcePowderLevel);        
		}
		// Each read falls back to the static's current value, so an absent key leaves that value
		// in place.
		SaveColdTea = PlayerPrefs.GetString ("SaveColdTea", SaveColdTea);
		SaveBakeTable = PlayerPrefs.GetString ("SaveBakeTable", SaveBakeTable);
		SaveMoneyCat = PlayerPrefs.GetString ("SaveMoneyCat", SaveMoneyCat);
		SaveBakePosition = PlayerPrefs.GetString ("SaveBakePosition", SaveBakePosition);
		IfBakeBad = PlayerPrefs.GetString ("IfBakeBad", IfBakeBad);
		SaveIcePowderLevel = PlayerPrefs.GetString ("SaveIcePowderLevel", SaveIcePowderLevel);

		// Any other level string leaves SaveIcePowder as it was.
		if (SaveIcePowderLevel == "SaveIcePowderLevel1") {
			SaveIcePowder = 3f;
		} else if (SaveIcePowderLevel == "SaveIcePowderLevel2") {
			SaveIcePowder = 1f;
		}

		// Storing the firstTop key lets the HasKey check above skip the default block on later
		// Starts.
		PlayerPrefs.SetString ("firstTop", firstTop);
		// The xp key decides both values. Level is read only when xp exists; otherwise XP is 0 and
		// level is 1.
		if (PlayerPrefs.HasKey ("xp")) {
			TotalXP = PlayerPrefs.GetFloat ("xp", 0);
			TotalLevel = PlayerPrefs.GetFloat ("level", 0);
		} else {
			TotalXP = 0;
			TotalLevel = 1;
		}

		// When the key exists, FirstGameTime keeps its current static value.
		if (!PlayerPrefs.HasKey ("FirstGameTime")) {
			FirstGameTime = 1;
		}

		if (PlayerPrefs.HasKey ("NoAd") && GameObject.FindGameObjectWithTag ("ADPos")!=null) {
			Destroy (GameObject.FindGameObjectWithTag ("ADPos"));
		}
		int Day = System.DateTime.Now.Day;
		int Mounth = System.DateTime.Now.Month;
		if (PlayerPrefs.HasKey ("NowDay")) {
			int NowDay = PlayerPrefs.GetInt ("NowDay",0);
			int NowMounth = PlayerPrefs.GetInt ("NowMonth",0);
			// A change in either day or month gives 5 fresh plays. The year is not compared, so
			// the same day and month a year later keeps the saved count.
			if (NowDay != Day || NowMounth != Mounth) {
				PlayTimes = 5;
			} else {
				PlayTimes = PlayerPrefs.GetInt ("PlayTimes", 0);
			}
		} else {
			PlayTimes = 5;
		}
		// Saving today's day and month on each Start makes the next comparison relative to this
		// run.
		PlayerPrefs.SetInt ("PlayTimes", PlayTimes);
		PlayerPrefs.SetInt ("NowDay",Day);
		PlayerPrefs.SetInt ("NowMonth",Mounth);
	}
	public static int NowLevel;

}
