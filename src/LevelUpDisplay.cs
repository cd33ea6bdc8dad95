/*
 * Level-up banner. On start it adds 100 to the saved TotalCoins and 2 to the saved Diamond value.
 * It then grows its Image fill and shows the LevelUp child, and after three seconds it hides the
 * child and drains the fill. The object destroys itself after six seconds.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class LevelUpDisplay :Top {

    Image img;
    Transform levelUp;

    float time;
	// Use this for initialization
	void Start () {

        transform.position = new Vector3(5.1f, 3.6f, 0);
        img = GetComponent<Image>();
        levelUp = transform.Find("LevelUp");

        // A missing key makes the total start from zero, so the first reward stores exactly 100.
        if (PlayerPrefs.HasKey("TotalCoins"))
        {
            TotalCoins = PlayerPrefs.GetFloat("TotalCoins");
            TotalCoins += 100;
            PlayerPrefs.SetFloat("TotalCoins", TotalCoins);
        }
        else {
            TotalCoins = 0;
            TotalCoins += 100;
            PlayerPrefs.SetFloat("TotalCoins", TotalCoins);
        }

        if (PlayerPrefs.HasKey("Diamond"))
        {
            Diamonds = PlayerPrefs.GetFloat("Diamond");
            Diamonds += 2;
            PlayerPrefs.SetFloat("Diamond", Diamonds);
        }
        else
        {
            Diamonds = 0;
            Diamonds += 2;
            PlayerPrefs.SetFloat("Diamond", Diamonds);
        }
        Destroy(gameObject, 6);
    }
	
	// Update is called once per frame
	void Update () {

        time += Time.deltaTime;

        if (time < 3) {

            // The fill grows by 0.1 per frame, not per second, so it is full after about ten
            // frames at any frame rate.
            if (img.fillAmount < 1)
            {
                img.fillAmount += 0.1f;
            }
            else {
                levelUp.gameObject.SetActive(true);
            }
        }
        else {
            levelUp.gameObject.SetActive(false);
            img.fillAmount -= 0.1f;
        }
	}
}
