/*
 * Walks a spawned customer to a free stand position and places its order. Each frame until a spot
 * is found, it picks a random NpcStandPos and takes it only if it has no children. It then counts
 * itself off customNumber once and moves 0.1 world units per frame toward that spot. On passing
 * the spot it attaches NpcWaitAndOrder and shows a random order from Order2 under its LastImage
 * child.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;


public class NpcMove : MainManager {

    Vector3 move;

    bool find = true;
    bool canMove;

    GameObject[] NpcStandPos;
    int i;

    Text PeopleNumber;

    bool decCutomNumber = true;
    bool left;

    public GameObject[] Order;
    public GameObject[] Order2;
    Transform TimePanel;
    Transform OrderPanelPos;
    
    // Use this for initialization
    void Start () {

        OrderPanelPos =transform.Find("LastImage");
        TimePanel = transform.Find("TimeManager");
        TimePanel.gameObject.SetActive(false);
        PeopleNumber = GameObject.Find("PeopleNumber").GetComponentInChildren<Text>();
        NpcStandPos = GameObject.FindGameObjectsWithTag("NpcStandPos");
        // Customers from NpcAppearPosition1 walk toward negative x and all others toward positive
        // x, which also picks the arrival test below.
        if (transform.parent.gameObject.name == "NpcAppearPosition1") {
            left = true;
            move = new Vector3(-0.1f, 0, 0);
        }
        else {
            move = new Vector3(0.1f, 0, 0);
        }


	}
	
	// Update is called once per frame
	void Update () {

        if (find)
        {
            FindPos();
        }

        if (canMove) {
            GoToFindPos();
        }
	}


    void FindPos() {

        NpcStandPos = GameObject.FindGameObjectsWithTag("NpcStandPos");

        i = Random.Range(0, NpcStandPos.Length);
        if (NpcStandPos[i].transform.childCount == 0)
        {
            canMove = true;
            find = false;
        }

    }

    void GoToFindPos() {

        // With no customers left to count, a customer that has not yet counted itself waits here
        // every frame.
        if (MainManager.customNumber == 0 && decCutomNumber)
        {
            return;
        }

        if (decCutomNumber)
        {
            MainManager.customNumber--;
            PeopleNumber.text = "" + MainManager.customNumber;
            decCutomNumber = false;
        }

        // The index lies in 0 to OrderType - 1, so Order2 needs at least MainManager.OrderType
        // entries.
        int npcOrderType = Random.Range(0, MainManager.OrderType);
        if (left)
        {
            // Re-parenting keeps the world position, so the customer leaves its appear position
            // without jumping on screen.
            transform.SetParent(NpcStandPos[i].transform, true);


            transform.position = transform.position + move;

            if (transform.position.x < NpcStandPos[i].transform.position.x)
            {
                canMove = false;

                if (canMove == false)
                {
                    gameObject.AddComponent<NpcWaitAndOrder>();
                    transform.SetParent(NpcStandPos[i].transform, true);

                    GameObject clone = Instantiate(Order2[npcOrderType]);
                    TimePanel.gameObject.SetActive(true);
                    clone.transform.SetParent(OrderPanelPos, false);
                }
            }
        }
        else
        {
            transform.SetParent(NpcStandPos[i].transform, true);


            transform.position = transform.position + move;
            if (transform.position.x > NpcStandPos[i].transform.position.x)
            {
                canMove = false;
                if (canMove == false)
                {
                    gameObject.AddComponent<NpcWaitAndOrder>();
                    transform.SetParent(NpcStandPos[i].transform, true);
                    TimePanel.gameObject.SetActive(true);

                    GameObject clone = Instantiate(Order2[npcOrderType]);
                    clone.transform.SetParent(OrderPanelPos, false);

                }
            }
        }
    }

}
