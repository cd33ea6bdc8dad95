/*
 * Runs a purchase dialog that spends 5 diamonds, kept as a float under the Diamond PlayerPrefs
 * key, to set PlayTimes to 5. ClickOk and a completed purchase close the dialog by destroying this
 * object's parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyPower : Top
{
    GameObject MoreMoney;

    public void ClickOk()
    {
        Destroy(transform.parent.gameObject);
    }
    public void ClickBuy()
    {

        GameObject goplaytimes = GameObject.FindGameObjectWithTag("PlayTimes");
        Diamonds = PlayerPrefs.GetFloat("Diamond", 0);
        // With fewer than 5 diamonds nothing is spent, and the diamond store panel opens under
        // MainUI only if this component has not already opened one.
        if (Diamonds < 5)
        {
            if (MoreMoney == null)
            {
                MoreMoney = Instantiate(Resources.Load("Prefab/UIPrefab/DiamondStorePanel", typeof(GameObject))) as GameObject;
                MoreMoney.transform.SetParent(GameObject.FindGameObjectWithTag("MainUI").transform, false);
                Destroy(transform.parent.gameObject);
            }
            return;

        }
        else
        {
            Diamonds -= 5;
            PlayerPrefs.SetFloat("Diamond", Diamonds);
            GameObject UpdateDiamonds = GameObject.FindGameObjectWithTag("UpdateDiamonds");
            UpdateDiamonds.GetComponent<Text>().text = "" + Diamonds;
            PlayTimes = 5;
            PlayerPrefs.SetInt("PlayTimes", PlayTimes);
            goplaytimes.GetComponentInChildren<Text>().text = "" + PlayTimes;
            Destroy(transform.parent.gameObject);
        }

    }
}
