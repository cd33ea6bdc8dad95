/*
 * Walks a customer to a stand position with a DOTween move and then places its order, counting
 * customers through MainManager2. A coroutine looks for a spot every 2.5 seconds until one is
 * taken. Update then runs GoToFindPos once, which counts the customer off customNumber, starts a
 * 3.5 second linear move and re-parents onto the spot. showOrder runs 3.6 seconds later; it
 * attaches NpcWaitAndOrder, shows the order and timer, and disables this component.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class NpcMove2 : MainManager2
{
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

    int orderNumber;

    int argNum;
    float moveTime = 3.5f;
    int k;

    // Use this for initialization
    void Start()
    {
        // argNum is NowLevel + 1, so a saved NowLevel of 0 gives level 1, which takes the guided
        // paths below.
        argNum = PlayerPrefs.GetInt("NowLevel") + 1;
        OrderPanelPos = transform.Find("LastImage");
        TimePanel = transform.Find("TimeManager");
        TimePanel.gameObject.SetActive(false);
        PeopleNumber = GameObject.Find("PeopleNumber").GetComponentInChildren<Text>();
        NpcStandPos = GameObject.FindGameObjectsWithTag("NpcStandPos");


        StartCoroutine(findPos());
    }

    IEnumerator findPos() {
        FindPos();
        
        yield return new WaitForSeconds(2.5f);
        if (find) {
            StartCoroutine(findPos());
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (PuaseGame) {
            return;
        }

        if (canMove)
        {
            GoToFindPos();
        }
    }


    void FindPos()
    {

        // On level 1 the spot named 3 is chosen whether or not it is occupied.
        if (argNum == 1)
        {

            for (i = 0; i < NpcStandPos.Length; i++)
            {

                if (NpcStandPos[i].name == "3")
                {
                    canMove = true;
                    find = false;
                    break;
                }
            }
            return;
        }

        if (argNum == 1)
        {
            i = 2;
        }
        else
        {
            i = Random.Range(0, NpcStandPos.Length);
        }

        if (NpcStandPos[i].transform.childCount == 0)
        {
            canMove = true;
            find = false;
        }

    }

    void GoToFindPos()
    {
        // With no customers left, an uncounted customer keeps waiting here.
        if (MainManager2.customNumber == 0 && decCutomNumber)
        {
            return;
        }

        if (decCutomNumber)
        {
            MainManager2.customNumber--;
            PeopleNumber.text = "" + MainManager2.customNumber;
            decCutomNumber = false;
        }
        print(MainManager2.customNumber);

        // Clearing canMove first makes this method run only once per customer.
        canMove = false;
        NpcStandPos[i].transform.SetAsFirstSibling();

        var tw = transform.DOMove(NpcStandPos[i].transform.position, moveTime);
        tw.SetEase(Ease.Linear);

        transform.SetParent(NpcStandPos[i].transform, true);
        transform.SetAsFirstSibling();

        StartCoroutine(showOrder());
    }



    IEnumerator showOrder()
    {
        // The 3.6 s wait outlasts the 3.5 s move, so the order appears just after arrival.
        yield return new WaitForSeconds(3.6f);

        gameObject.AddComponent<NpcWaitAndOrder>();

        GameObject clone;
        // On level 1 the game is paused for guidance. The last customer (customNumber 0) gets
        // Order2[1] and starts the finger prompt through FingerClick.Tea; every other one gets
        // Order2[0].
        if (argNum == 1)
        {
            print(MainManager2.customNumber);
            Top.PuaseGame = true;


            if (MainManager2.customNumber == 0)
            {
                clone = Instantiate(Order2[1]);
                clone.transform.SetParent(OrderPanelPos, false);

                FingerClick fc = GameObject.Find("Finger").GetComponent<FingerClick>();
                fc.Tea();
            }
            else
            {
                clone = Instantiate(Order2[0]);
                clone.transform.SetParent(OrderPanelPos, false);
            }

        }
        else
        {


            // Values run from 0 to 3, so Order2[1] is chosen one time in four and Order2[0]
            // otherwise.
            int npcOrderType = Random.Range(0, 4);
            if (npcOrderType == 1)
            {
                clone = Instantiate(Order2[1]);
                clone.transform.SetParent(OrderPanelPos, false);

            }
            else
            {
                clone = Instantiate(Order2[0]);
                clone.transform.SetParent(OrderPanelPos, false);
            }
        }


        TimePanel.gameObject.SetActive(true);
            

        if (argNum == 1)
            Top.PuaseGame = true;

        // Disabling stops Update for this customer once its order is placed.
        this.enabled = false;
    }

}
