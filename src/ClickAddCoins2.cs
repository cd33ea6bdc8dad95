/*
 * Handles a tap on a coin. It spawns a short-lived star effect at the coin's position, hides and
 * later destroys the coin, and raises the inherited flag that matches the prefab name. It then
 * passes orderIndex to the scene's MainManager2.CoinsManager. When the inherited argumentNum is 1,
 * Start taps the coin by itself.
 */
using UnityEngine;

public class ClickAddCoins2 : MainManager2
{
    private MainManager2 mm;
    public int orderIndex;
    private AudioSource aui;
    private GameObject star;
    private bool haveClick;

    void Start()
    {
        aui = GetComponent<AudioSource>();
        mm = GameObject.Find("GameManager").GetComponent<MainManager2>();
        if (argumentNum == 1)
        {
            OnClick();
        }
    }

    public void OnClick()
    {
        print("df");
        // The coin lives for 0.6 s after the first tap, so this guard stops repeat taps in that
        // window from crediting coins again.
        if (haveClick) return;
        star = Instantiate(Resources.Load("Ani/Star", typeof(GameObject))) as GameObject;
        star.transform.SetParent(transform.parent,false);
        star.transform.position = transform.position;
        Destroy(star,0.22f);
        // "(Clone)" is the suffix Unity gives instantiated prefabs. Any other name still gets the
        // star and the CoinsManager call.
        switch (name)
        {
            case "NormalCoins(Clone)":
                GetComponent<DisplayNpc>().Hide();
                Destroy(gameObject, 0.6f);
                NormalAddCoins = true;
                break;
            case "TipCoins(Clone)":
                GetComponent<DisplayNpc>().Hide();
                Destroy(gameObject, 0.6f);
                TipAddCoins = true;
                break;
        }
        haveClick = true;
        mm.CoinsManager(orderIndex);
    }
}
