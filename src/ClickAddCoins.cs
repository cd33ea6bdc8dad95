/*
 * Handles a click on a coin object. A NormalCoins or TipCoins clone raises the matching
 * MainManager flag, hides itself through DisplayNpc and is destroyed after 0.6 seconds. Then the
 * order slot in orderIndex is passed to CoinsManager on the MainManager of the GameManager object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClickAddCoins : MainManager
{
    /// <summary>
    /// This class derives from MainManager, but coin handling goes through this separate instance
    /// found on GameManager, so Start must run before OnClick.
    /// </summary>
    MainManager mm;
    public int orderIndex;
    AudioSource aui;
	// Use this for initialization
	void Start () {
        aui = GetComponent<AudioSource>();
        mm = GameObject.Find("GameManager").GetComponent<MainManager>();
	}
    public void OnClick()
    {
        switch (name)
        {
            // Names carry the (Clone) suffix that Instantiate adds, so only spawned copies match;
            // any other name skips straight to the coin call.
            case "NormalCoins(Clone)":
                // These flags are read through the type, so they are static and shared by every
                // MainManager instance.
                MainManager.NormalAddCoins = true;
                GetComponent<DisplayNpc>().Hide();
                // The delay keeps the object in the scene for 0.6 seconds after the click.
                Destroy(gameObject, 0.6f);
                break;
            case "TipCoins(Clone)":
                MainManager.TipAddCoins = true;
                GetComponent<DisplayNpc>().Hide();
                Destroy(gameObject, 0.6f);
                break;

        }
        // Each case from 1 to 29 passes orderIndex unchanged to CoinsManager; any other value,
        // such as 0 or 30, makes no call.
        switch (orderIndex)
        {
            case 1:
                mm.CoinsManager(1);
                break;
            case 2:
                mm.CoinsManager(2);
                break;
            case 3:
                mm.CoinsManager(3);
                break;
            case 4:
                mm.CoinsManager(4);
                break;
            case 5:
                mm.CoinsManager(5);
                break;
            case 6:
                mm.CoinsManager(6);
                break;
            case 7:
                mm.CoinsManager(7);
                break;
            case 8:
                mm.CoinsManager(8);
                break;
            case 9:
                mm.CoinsManager(9);
                break;
            case 10:
                mm.CoinsManager(10);
                break;
            case 11:
                mm.CoinsManager(11);
                break;
            case 12:
                mm.CoinsManager(12);
                break;
            case 13:
                mm.CoinsManager(13);
                break;
            case 14:
                mm.CoinsManager(14);
                break;
            case 15:
                mm.CoinsManager(15);
                break;
            case 16:
                mm.CoinsManager(16);
                break;
            case 17:
                mm.CoinsManager(17);
                break;
            case 18:
                mm.CoinsManager(18);
                break;
            case 19:
                mm.CoinsManager(19);
                break;
            case 20:
                mm.CoinsManager(20);
                break;
            case 21:
                mm.CoinsManager(21);
                break;
            case 22:
                mm.CoinsManager(22);
                break;
            case 23:
                mm.CoinsManager(23);
                break;
            case 24:
                mm.CoinsManager(24);
                break;
            case 25:
                mm.CoinsManager(25);
                break;
            case 26:
                mm.CoinsManager(26);
                break;
            case 27:
                mm.CoinsManager(27);
                break;
            case 28:
                mm.CoinsManager(28);
                break;
            case 29:
                mm.CoinsManager(29);
                break;
        }
    }
}
