/*
 * Watches the Order child of an NPC's dish and, once it has no children left, settles the visit.
 * It spawns a tip or normal coin under the great-grandparent and adds NpcBack to the grandparent.
 * It also counts the NPC and marks getFood on the grandparent's NpcWaitAndOrder.
 */
using UnityEngine;

class GetFood2 : NpcWaitAndOrder
{
    private Transform order;
    private Transform TopParent;
    private Transform TopPParent;
    private GameObject f2;
    private NpcWaitAndOrder nwao;
    public int coinObj;
    private MainManager2 main1;

    // Use this for initialization
    void Start()
    {
        main1 = GameObject.Find("GameManager").GetComponent<MainManager2>();
        TopParent = transform.parent.parent.transform;
        TopPParent = transform.parent.parent.parent;
        nwao = transform.parent.parent.GetComponent<NpcWaitAndOrder>();
        order = transform.Find("Order");
        // coinObj becomes 7 only when the first grandchild is named "Tea"; otherwise it keeps the
        // value set on the component.
        if (transform.GetChild(0).GetChild(0).name == "Tea")
        {
            coinObj = 7;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (order.transform.childCount == 0)
        {
            
            FoodPrice(coinObj);
            print(name);
            TopParent.gameObject.AddComponent<NpcBack>();
            if (argumentNum == 1)
            {
                PuaseGame = false;
            }
            NpcNumber++;
            nwao.getFood = true;
            // Disabling the component stops Update, so the coin is spawned and NpcNumber raised
            // only once per dish.
            enabled = false;
        }
    }


    public void FoodPrice(int c)
    {
        // A wait shorter than two fifths of the total earns a tip coin. With a total of 20 the
        // limit is 8: a wait of 5 tips, while a wait of 8 gives a normal coin.
        if (nwao.NpcWaitTime < nwao.NpcWaitTotalTime * 2.0f / 5.0f)
        {
            TipCoinsObj(c);
        }
        else
        {
            NormalCoinsObj(c);
        }
    }




    private void TipCoinsObj(int i)
    {
        GameObject tipCoin = Instantiate(Resources.Load("Second/Coin/TipCoins",typeof(GameObject))) as GameObject;
        tipCoin.transform.SetParent(TopPParent,false);
        // ClickAddCoins2 forwards this index to MainManager2.CoinsManager when the coin is tapped.
        tipCoin.GetComponent<ClickAddCoins2>().orderIndex = i;
    }

    private void NormalCoinsObj(int j)
    {
        GameObject normalCoin = Instantiate(Resources.Load("Second/Coin/NormalCoins", typeof(GameObject))) as GameObject;
        normalCoin.transform.SetParent(TopPParent,false);
        normalCoin.GetComponent<ClickAddCoins2>().orderIndex = j;
    }
}
