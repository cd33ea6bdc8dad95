/*
 * Fills the end-of-level panel from the scene's MainManager. Awake fetches it, and Start adds this
 * level's coins to the saved running total and writes the served, unserved, earned, tip and
 * balance figures into child Text objects. Start then lights up to three stars against the level's
 * coin thresholds and adds a Star component.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameOverPanelManager : Top {
    private MainManager MainData;
    public float Earn;
    public float Tips;
    public float CurrentCoins;
    public float Balance;
    public float service;
    public float lose;
    Transform EarnText;
    Transform TipsText;
    Text CurrrntText;
    Transform ServiceText;
    Transform LoseText;
    public bool s1 = false;
    public bool s2 = false;
    public bool s3 = false;
    void Awake()
    {
        // Unity runs Awake before Start, so MainData is ready when Start reads it; the scene needs
        // an object named GameManager that carries a MainManager.
        MainData = GameObject.Find("GameManager").GetComponent<MainManager>();
    }
    void Start () {
        //如果是开启声音
        if (Top.SoundOpen)
        {
            //则播放音乐
            gameObject.GetComponent<AudioSource>().enabled = true;
        }
        Earn = MainData.NormalCoins;
        Tips = MainData.TipCoins;
        CurrentCoins = MainData.coins;
        // The stored total is read, raised by this level's coins and saved back, so this level's
        // coins are added once more each time this component starts; a missing key starts from 0.
        TotalCoins = PlayerPrefs.GetFloat("TotalCoins", 0);
        TotalCoins += CurrentCoins;
        PlayerPrefs.SetFloat("TotalCoins", TotalCoins);
        transform.Find("Serivce/Text1").GetComponent<Text>().text = "" + MainData.ServiceNumber;
        // The unserved count is the planned count minus the served count, e.g. 10 planned and 7
        // served shows 3.
        float n = MainData.WillServiceNumber - MainData.ServiceNumber;
        transform.Find("NotService/Text1").GetComponent<Text>().text = "" + n;
        transform.Find("EarnNumber").GetComponent<Text>().text = "" + CurrentCoins;
        transform.Find("Current Balance Number").GetComponent<Text>().text = "" + TotalCoins;
        transform.Find("Earn/Text").GetComponent<Text>().text = "" + Earn;
        transform.Find("Tips/Text").GetComponent<Text>().text = "" + Tips;
        // Coins equal to minCoins win the level and earn the first star; the other thresholds are
        // strict. Each star is checked on its own, not only after the previous one.
        if (CurrentCoins >=MainData.minCoins)
        {
            s1 = true;
            transform.Find("star1/star11").gameObject.SetActive(true);
        }
        if (CurrentCoins > MainData.middleCoins)
        {
            s2 = true;
            transform.Find("star2/star22").gameObject.SetActive(true);
        }
        if (CurrentCoins > MainData.maxCoins)
        {
            s3 = true;
            transform.Find("star3/star33").gameObject.SetActive(true);
        }
        // Star is added only after s1 to s3 and the star images have been set above.
        gameObject.AddComponent<Star>();

    }

}
