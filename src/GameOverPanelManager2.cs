using UnityEngine;
using UnityEngine.UI;


public class GameOverPanelManager2 : Top
{
    private MainManager2 MainData;
    public float Earn, Tips, CurrentCoins, Balance,service,lose;
    private Transform EarnText;
    private Transform TipsText;
    private Text CurrrntText;
    private Transform ServiceText;
    private Transform LoseText;
    public bool s1, s2, s3;
    private GameObject[] endAddCoins;

    void Awake()
    {
        MainData = GameObject.Find("GameManager").GetComponent<MainManager2>();
    }

    void Start()
    {
        if(SoundOpen)
        GetComponent<AudioSource>().enabled = true;
        Earn = MainData.NormalCoins;
        Tips = MainData.TipCoins;
        CurrentCoins = MainData.coins;
        // Lifetime coins are kept in PlayerPrefs and grow by this level's earnings every time the
        // panel opens.
        TotalCoins = PlayerPrefs.GetFloat("TotalCoins",0);
        TotalCoins += CurrentCoins;
        PlayerPrefs.SetFloat("TotalCoins",TotalCoins);
        transform.Find("Serivce/Text1").GetComponent<Text>().text = "" + MainData.ServiceNumber;
        // Customers not served = expected minus served. For example, 12 expected and 9 served
        // shows 3.
        int lose = MainData.WillServiceNumber - MainData.ServiceNumber;
        transform.Find("NotService/Text1").GetComponent<Text>().text = "" + lose;
        transform.Find("EarnNumber").GetComponent<Text>().text = "" + CurrentCoins;
        transform.Find("Current Balance Number").GetComponent<Text>().text = "" + TotalCoins;
        transform.Find("Earn/Text").GetComponent<Text>().text = "" + Earn;
        transform.Find("Tips/Text").GetComponent<Text>().text = "" + Tips;
        int level = PlayerPrefs.GetInt("NowLevel");
        int nextLevel = PlayerPrefs.GetInt("NowLevel") + 1;

        // Reaching minCoins unlocks the next level by writing -1 to its key, unless that level
        // already holds stars.
        if (CurrentCoins < MainData.minCoins)
        {
        }
        else if (PlayerPrefs.GetInt("level"+nextLevel) < 1)
        {
            PlayerPrefs.SetInt("level"+nextLevel, -1);
        }

        // The star checks run in rising order, so each passing check overwrites the one before and
        // the highest reached wins; a higher record saved before is kept. All three limits are
        // inclusive, as on the coin line. With 100/200/300 limits, 250 coins stores 2 and lights
        // two stars, and exactly 200 stores 2.
        if (CurrentCoins >= MainData.minCoins)
        {
            PlayerPrefs.SetInt("level"+level, System.Math.Max(PlayerPrefs.GetInt("level"+level), 1));
            transform.Find("star1/star11").gameObject.SetActive(true);
        }
        if (CurrentCoins >= MainData.middleCoins)
        {
            PlayerPrefs.SetInt("level"+level, System.Math.Max(PlayerPrefs.GetInt("level"+level), 2));
            transform.Find("star2/star22").gameObject.SetActive(true);
        }
        if (CurrentCoins >= MainData.maxCoins)
        {
            PlayerPrefs.SetInt("level"+level, System.Math.Max(PlayerPrefs.GetInt("level"+level), 3));
            print(PlayerPrefs.GetInt("level1"));
            transform.Find("star3/star33").gameObject.SetActive(true);
        }
        // Moved last among its siblings so the panel draws above the rest of the scene UI.
        transform.parent.SetAsLastSibling();
    }
}
