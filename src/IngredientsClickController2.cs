/*
 * Runs the hotpot level's counter: Start hooks the buttons named among the first fifteen
 * Ingredients to OnClick, which routes by the button's name. Plate buttons create or select a
 * plate, and the selection lives in two fields set together: ClickPlate holds the highlighted
 * plate object and cPC holds its item counter. Each a1 to c3 click puts one food prefab into the
 * selected plate's first empty child slot, up to six per plate, so a plate must be created or
 * selected before food can be added. On the first level, the plate, a1 and a2 clicks advance a
 * Finger tutorial object.
 */
using System.Collections.Generic;      //用于处理list
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;                  //unity UI名字空间
using DG.Tweening;  //引用DOTween插件
using UnityEngine.EventSystems;
public class IngredientsClickController2 : Top {
    //将食材放进去的数组
    public GameObject[] Ingredients;
    //烤盘数组
    public GameObject[] BakePosition;
    //盘子数组
    public GameObject[] PlatePosition;
    //牛排数组
    public GameObject[] BeafPositon;
    //甜甜圈数组
    public GameObject[] DoughnutPosition;
    //生成实例用的
    GameObject MainManager;
    //用来播放声音
    AudioSource aui;
    //菜单菜单（会用得上）
    GameObject menubtn;
    //帮助菜单（会用得上）
    GameObject help;
    Image ice1;
    //ClickPlate
    GameObject ClickPlate;
    GameObject canAddAudio;
    GameObject cantAddAudio;
    //星星
    GameObject star;
    bool hasChange = false;
    bool hasClickOther = false;
    string path;

    /// <summary>
    /// Item counter of the selected plate. It stays null until a plate is created or selected,
    /// which keeps every food button inert until then.
    /// </summary>
    CountPlateChildren cPC;
    int argumentNum;
    FingerClick fingerClick;

    bool canClick = true;

    // Use this for initialization
    void Start () {
        //返回当前是那个关卡
        argumentNum = PlayerPrefs.GetInt("NowLevel") + 1;
        if (argumentNum == 1)
        {
            fingerClick = GameObject.Find("Finger").GetComponent<FingerClick>();
        }
        aui = GetComponent<AudioSource>();
        //初始化对象
        MainManager = GameObject.Find("MainManager");
        //用集合存储所有的食材名字
        List<string> list = new List<string>();
        // Ingredients must hold at least fifteen entries or this indexing throws.
        list.Add(Ingredients[0].name);
        list.Add(Ingredients[1].name);
        list.Add(Ingredients[2].name);
        list.Add(Ingredients[3].name);
        list.Add(Ingredients[4].name);
        list.Add(Ingredients[5].name);
        list.Add(Ingredients[6].name);
        list.Add(Ingredients[7].name);
        list.Add(Ingredients[8].name);
        list.Add(Ingredients[9].name);
        list.Add(Ingredients[10].name);
        list.Add(Ingredients[11].name);
        list.Add(Ingredients[12].name);
        list.Add(Ingredients[13].name);
        list.Add(Ingredients[14].name);
        foreach (var key in list)
        {
            // Matching is by name, so an object whose name appears twice in the list gets one
            // listener per appearance. btnObj is declared inside the loop, so each delegate
            // captures its own object.
            for (int i = 0; i < Ingredients.Length; i++)
            {
                //判断查找的数组是否和集合相匹配
                if (key == Ingredients[i].name)
                {
                    //为了更清楚，耍了次聪明
                    GameObject btnObj = Ingredients[i];
                    if (btnObj != null)
                    {
                        Button btn = btnObj.GetComponent<Button>();
                        if (btn != null)
                            btn.onClick.AddListener(delegate ()
                            {
                                OnClick(btnObj);
                            });
                    }
                }
            }
        }
    }
    //简单的盘子变更操作
    public void PlateChange(int c)
    {
        // A slot counts as holding a plate when it has exactly one child, and choosing an empty
        // slot keeps the previous selection. Choosing the plate that is already selected resets
        // and then re-highlights the same object, so it stays selected.
        if (PlatePosition[c].transform.childCount == 1)
        {
            if(ClickPlate != null)
            {
                ClickPlate.GetComponent<Image>().sprite = Resources.Load("Hotpot/Plate", typeof(Sprite)) as Sprite;
            }
            ClickPlate = PlatePosition[c].transform.GetChild(0).gameObject;
            ClickPlate.GetComponent<Image>().sprite = Resources.Load("Hotpot/panzi2", typeof(Sprite)) as Sprite;
            // cPC is read from the same child as ClickPlate, so both fields refer to one plate.
            cPC = PlatePosition[c].transform.GetChild(0).gameObject.GetComponent<CountPlateChildren>();
        }
    }
    //各个按钮点击事件
    void OnClick(GameObject sender)
    {
        if (SoundOpen)
        {
            aui.Play();
        }
        switch (sender.name)
        {
            // Plate1 to Plate6 select slots 0 to 5, e.g. Plate3 calls PlateChange(2).
            case "Plate1":
                print("do");
                PlateChange(0);
                break;
            case "Plate2":
                print("do");
                PlateChange(1);
                break;
            case "Plate3":
                PlateChange(2);
                break;
            case "Plate4":
                PlateChange(3);
                break;
            case "Plate5":
                PlateChange(4);
                break;
            case "Plate6":
                PlateChange(5);
                break;
            case "Plate":
                // The new plate goes into the first slot with no children. The inner break leaves
                // only this for loop, and when every slot is occupied nothing is created.
                for (int i = 0; i < PlatePosition.Length; i++)
                {
                    if (PlatePosition[i].transform.childCount == 0)
                    {
                        GameObject item = Instantiate(Resources.Load<GameObject>("Hotpot/Plate"));
                        item.transform.SetParent(PlatePosition[i].transform, false);
                        PlatePosition[i].GetComponent<DragToBake>().startdata();
                        // The plate starts at Ingredients[13] and slides to the slot's local
                        // origin over 0.4 s. It then becomes the selection, which un-highlights
                        // any earlier plate.
                        item.transform.position = Ingredients[13].transform.position;
                        item.transform.DOLocalMove(Vector3.zero, 0.4f);
                        cPC = item.GetComponent<CountPlateChildren>();
                        if (ClickPlate != null)
                        {
                            ClickPlate.GetComponent<Image>().sprite = Resources.Load("Hotpot/Plate", typeof(Sprite)) as Sprite;
                        }
                        ClickPlate = item.gameObject;
                        ClickPlate.GetComponent<Image>().sprite = Resources.Load("Hotpot/panzi2", typeof(Sprite)) as Sprite;
                        //这里的作为新手教程的逻辑处理
                        if (argumentNum == 1)
                        {
                            // Tutorial step: once a plate exists, the counter is set to 1 and the
                            // button at Ingredients[9] is disabled until enough a1 items are
                            // added.
                            fingerClick.clickIce();
                            fingerClick.change = 1;
                            Ingredients[9].GetComponent<Button>().enabled = false;
                        }
                        break;
                    }
                }
                break;
            case "HelpBtn":
                // Unity's overloaded == treats a destroyed object as null, so a new Help panel can
                // open only after the previous one is destroyed. While a panel exists, the click
                // returns early and PuaseGame is left as it is.
                if (help != null)
                {
                    return;
                }
                Top.PuaseGame = true;
                help = (GameObject)Instantiate(Resources.Load("Prefab/UIPrefab/Help", typeof(GameObject)));
                help.transform.SetParent(MainManager.transform, false);
                break;
            case "Menu":
                // The menu is created once while it exists and is parented under the UI object,
                // but PuaseGame is set on every Menu click. Unlike the other controller, timeScale
                // is not changed here.
                if (menubtn == null)
                {
                    menubtn = (GameObject)Instantiate(Resources.Load("Prefab/UIPrefab/MenuBtn", typeof(GameObject)));
                    menubtn.transform.SetParent(GameObject.Find("UI").transform, false);
                }
                Top.PuaseGame = true;
                break;
            //剩下的都很一样略过分析
            case "a1":
                // Every food case follows this pattern. It needs a selected plate with fewer than
                // six items, e.g. with hasClickCount at 6 the click returns before anything is
                // instantiated.
                if (cPC == null || cPC.hasClickCount >= 6)
                {
                    return;

                }
                GameObject t = (GameObject)Instantiate(Resources.Load("Hotpot/0", typeof(GameObject)));
                // The item goes into the plate's first child slot that has no children, so items
                // fill the slots in child order.
                for (int i = 0; i < ClickPlate.transform.childCount; i++)
                {
                    if (ClickPlate.transform.GetChild(i).childCount == 0)
                    {
                        t.transform.SetParent(ClickPlate.transform.GetChild(i), false);
                        break;
                    }
                }
                cPC.hasClickCount++;
                t.transform.position = Ingredients[8].transform.position;
                // The slot is renamed to the item's digit, so the plate's child names record which
                // food sits where; the digits run from 0 for a1 to 8 for c3.
                t.transform.parent.name = "0";
                t.name = "0";
                // The item starts at its source button, Ingredients[8] for a1, and slides to the
                // slot's local origin over moveSpeed seconds.
                t.transform.DOLocalMove(Vector3.zero, moveSpeed);
                // In the tutorial, Plate sets change to 1 and each a1 or a2 click adds one. Plate,
                // a1, a1 reaches 3 and re-enables Ingredients[9], and a following a2, a2 reaches 5
                // and triggers clickBake. If an a2 click is the one that lands on 3, the re-enable
                // is skipped, because only a1 checks for 3.
                if (argumentNum == 1)
                {
                    fingerClick.change++;
                    if (fingerClick.change == 3)
                    {
                        fingerClick.clickIceAdd1();
                        Ingredients[9].GetComponent<Button>().enabled = true;
                    }
                }
                break;
            case "a2":
                if (cPC == null || cPC.hasClickCount >= 6)
                {
                    return;

                }
                GameObject t1 = (GameObject)Instantiate(Resources.Load("Hotpot/1", typeof(GameObject)));
                for (int i = 0; i < ClickPlate.transform.childCount; i++)
                {
                    if (ClickPlate.transform.GetChild(i).childCount == 0)
                    {
                        t1.transform.SetParent(ClickPlate.transform.GetChild(i), false);
                        break;
                    }
                }
                // a2 items start from Ingredients[4]. For a3 through c3, in order, the source
                // entries are 5, 7, 6, 9, 12, 11 and 10.
                t1.transform.position = Ingredients[4].transform.position;
                t1.transform.DOLocalMove(Vector3.zero, moveSpeed);
                cPC.hasClickCount++;
                t1.transform.parent.name = "1";
                t1.name = "1";
                if (argumentNum == 1)
                {
                    fingerClick.change++;
                    if (fingerClick.change == 5)
                    {
                        fingerClick.clickBake();
                    }
                }
                break;
            case "a3":
                if (cPC == null || cPC.hasClickCount >= 6)
                {
                    return;

                }
                GameObject t2 = (GameObject)Instantiate(Resources.Load("Hotpot/2", typeof(GameObject)));
                for (int i = 0; i < ClickPlate.transform.childCount; i++)
                {
                    if (ClickPlate.transform.GetChild(i).childCount == 0)
                    {
                        // These print calls only log the name of the chosen slot to the console.
                        print(ClickPlate.transform.GetChild(i).name);
                        t2.transform.SetParent(ClickPlate.transform.GetChild(i), false);
                        break;
                    }
                }
                cPC.hasClickCount++;
                t2.transform.position = Ingredients[5].transform.position;
                t2.transform.parent.name = "2";
                t2.transform.DOLocalMove(Vector3.zero, moveSpeed);
                
                t2.name = "2";
                break;
            case "b1":
                if (cPC == null || cPC.hasClickCount >= 6)
                {
                    return;

                }
                GameObject t3 = (GameObject)Instantiate(Resources.Load("Hotpot/3", typeof(GameObject)));
                for (int i = 0; i < ClickPlate.transform.childCount; i++)
                {
                    if (ClickPlate.transform.GetChild(i).childCount == 0)
                    {
                        print(ClickPlate.transform.GetChild(i).name);
                        t3.transform.SetParent(ClickPlate.transform.GetChild(i), false);
                        break;
                    }
                }
                cPC.hasClickCount++;
                t3.transform.position = Ingredients[7].transform.position;
                t3.transform.parent.name = "3";
                t3.name = "3";
                t3.transform.DOLocalMove(Vector3.zero, moveSpeed);
                break;
            case "b2":
                if (cPC == null || cPC.hasClickCount >= 6)
                {
                    return;

                }
                GameObject t4 = (GameObject)Instantiate(Resources.Load("Hotpot/4", typeof(GameObject)));
                for (int i = 0; i < ClickPlate.transform.childCount; i++)
                {
                    if (ClickPlate.transform.GetChild(i).childCount == 0)
                    {
                        print(ClickPlate.transform.GetChild(i).name);
                        t4.transform.SetParent(ClickPlate.transform.GetChild(i), false);
                        break;
                    }
                }
                cPC.hasClickCount++;
                t4.transform.position = Ingredients[6].transform.position;
                t4.transform.parent.name = "4";
                t4.transform.DOLocalMove(Vector3.zero, moveSpeed);
                t4.name = "4";
                break;
            case "b3":
                if (cPC == null || cPC.hasClickCount >= 6)
                {
                    return;

                }
                GameObject t5 = (GameObject)Instantiate(Resources.Load("Hotpot/5", typeof(GameObject)));
                for (int i = 0; i < ClickPlate.transform.childCount; i++)
                {
                    if (ClickPlate.transform.GetChild(i).childCount == 0)
                    {
                        print(ClickPlate.transform.GetChild(i).name);
                        t5.transform.SetParent(ClickPlate.transform.GetChild(i), false);
                        break;
                    }
                }
                cPC.hasClickCount++;
                // b3 items start from Ingredients[9], the same button the tutorial disables at its
                // plate step.
                t5.transform.position = Ingredients[9].transform.position;
                t5.transform.parent.name = "5";
                t5.transform.DOLocalMove(Vector3.zero, moveSpeed);
                t5.name = "5";
                break;
            case "c1":
                if (cPC == null || cPC.hasClickCount >= 6)
                {
                    return;

                }
                GameObject t6 = (GameObject)Instantiate(Resources.Load("Hotpot/6", typeof(GameObject)));
                for (int i = 0; i < ClickPlate.transform.childCount; i++)
                {
                    if (ClickPlate.transform.GetChild(i).childCount == 0)
                    {
                        print(ClickPlate.transform.GetChild(i).name);
                        t6.transform.SetParent(ClickPlate.transform.GetChild(i), false);
                        break;
                    }
                }
                cPC.hasClickCount++;
                t6.transform.position = Ingredients[12].transform.position;
                t6.transform.parent.name = "6";
                t6.name = "6";
                t6.transform.DOLocalMove(Vector3.zero, moveSpeed);
                break;
            case "c2":
                if (cPC == null || cPC.hasClickCount >= 6)
                {
                    return;

                }
                GameObject t7 = (GameObject)Instantiate(Resources.Load("Hotpot/7", typeof(GameObject)));
                for (int i = 0; i < ClickPlate.transform.childCount; i++)
                {
                    if (ClickPlate.transform.GetChild(i).childCount == 0)
                    {
                        print(ClickPlate.transform.GetChild(i).name);
                        t7.transform.SetParent(ClickPlate.transform.GetChild(i), false);
                        break;
                    }
                }
                cPC.hasClickCount++;
                t7.transform.position = Ingredients[11].transform.position;
                t7.transform.parent.name = "7";
                t7.name = "7";
                t7.transform.DOLocalMove(Vector3.zero, moveSpeed);
                break;
            case "c3":
                if (cPC == null || cPC.hasClickCount >= 6)
                {
                    return;

                }
                GameObject t8 = (GameObject)Instantiate(Resources.Load("Hotpot/8", typeof(GameObject)));
                for (int i = 0; i < ClickPlate.transform.childCount; i++)
                {
                    if (ClickPlate.transform.GetChild(i).childCount == 0)
                    {
                        print(ClickPlate.transform.GetChild(i).name);
                        t8.transform.SetParent(ClickPlate.transform.GetChild(i), false);
                        break;
                    }
                }
                cPC.hasClickCount++;
                t8.transform.position = Ingredients[10].transform.position;
                t8.transform.parent.name = "8";
                t8.name = "8";
                t8.transform.DOLocalMove(Vector3.zero, moveSpeed);
                break;
        }
    }
    private void PlayCanAddAduio()
    {
        ClickPlate.transform.Find("Star").gameObject.SetActive(true);
    }

    private void PlayCantAddAudio()
    {
    }

    /// <summary>
    /// Tween duration in seconds for food items; new plates use their own 0.4 s. The field
    /// initializer runs when the component is created, so declaring it after the methods does not
    /// change when it is set.
    /// </summary>
    private float moveSpeed = 0.5f;
    public void ClickClickPlate()
    {
    }
}
