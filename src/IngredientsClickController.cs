/*
 * Wires the kitchen's ingredient buttons to one name-based click handler and spawns food prefabs
 * into fixed scene slots. Start attaches a listener to each button whose name matches one of the
 * first eleven Ingredients. OnClick plays the click sound when sound is on and routes by the
 * button's GameObject name. Beef and doughnut clicks fill the first slot that still has exactly
 * one child, the two plate clicks fill the first slot with no children, and the Menu click opens a
 * menu and pauses the level.
 */
using System.Collections.Generic;      //用于处理list
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;  //引用DOTween插件

public class IngredientsClickController : Top {
    //准备好拖拽的食材
    public GameObject[] Ingredients;
    //饼存放的位置
    public GameObject[] BeafPosition;
    public GameObject[] PlatePosition;
    public GameObject[] BeafPlatePositon;
    public GameObject[] DoughnutPosition;
    //MainMAanger
    GameObject MainManager;
    //音乐
    AudioSource aui;
    // Use this for initialization
    void Start () {
        aui = GetComponent<AudioSource>();
        //初始化对象
        MainManager = GameObject.Find("MainManager");
        //用集合存储所有的食材名字
        List<string> list = new List<string>();
        // Ingredients must hold at least eleven entries or this indexing throws; entries past
        // index 10 get a listener only if they share a name with one of the first eleven.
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
        // Matching is by name, so if a name appears twice among the first eleven, both objects
        // carrying it get two listeners each, and one click then runs OnClick twice.
        foreach (var key in list)
        {
            // btnObj is declared inside the loop body, so each delegate captures its own object
            // rather than the last one the loop visits.
            for (int i = 0; i < Ingredients.Length; i++)
            {
                //判断查找的数组是否和集合相匹配
                if(key == Ingredients[i].name)
                {
                    //为了更清楚，耍了次聪明
                    GameObject btnObj = Ingredients[i];
                    if(btnObj != null)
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
   //各种食材点击事件
    void OnClick(GameObject sender)
    {
        if (SoundOpen)
        {
            aui.Play();
        }
        // Names without a case, and the Bun2, Bun3, Tomato and NotHumburger cases, only play the
        // sound.
        switch (sender.name)
        {
            case "Beaf":
                BeafClick();
                break;
            case "Plate1":
                PlateClick1();
                break;
            case "Bun2":
                break;
            case "Bun3":
                break;
            case "Tomato":
                break;
            case "Doughnut":
                DoughnutClick();
                break;
            case "Plate":
                PlateClick();
                break;
            case "NotHumburger":
                break;
            case "Menu":
                // A new menu is created on every Menu click; SetParent with false keeps the
                // prefab's local layout under MainManager instead of preserving its world
                // position.
                GameObject menubtn1 = (GameObject)Instantiate(Resources.Load("Prefab/UIPrefab/MenuBtn", typeof(GameObject)));
                menubtn1.transform.SetParent(MainManager.transform, false);
                // Freezing timeScale stops time-scaled updates and tweens until the menu sets it
                // back; the pause flag holds the level until GoOn.
                Time.timeScale = 0;
                PuaseGame = true;
                break;
        }
    }
    //牛肉点击事件涉及到了一部分位置判断（当所以位置为0的时候依次调用产品）
    private void BeafClick()
    {
        // Each slot is filled only while it holds just the one child the scene gives it, from slot
        // 3 down to slot 0.
        if (BeafPosition[3].transform.childCount == 1)
        {
            // SetParent keeps the prefab's local values, and the world position is then moved onto
            // Ingredients[0], so the patty appears at the Beaf button while parented to its slot.
            // If none of the four slots has exactly one child, the click adds nothing.
            GameObject item = (GameObject)Instantiate(Resources.Load("Prefab/Food/ReadyBeaf", typeof(GameObject)));
            item.transform.SetParent(BeafPosition[3].transform, false);
            item.transform.position = Ingredients[0].transform.position;
            return;
        }
        if (BeafPosition[2].transform.childCount == 1)
        {
            GameObject item = (GameObject)Instantiate(Resources.Load("Prefab/Food/ReadyBeaf", typeof(GameObject)));
            item.transform.SetParent(BeafPosition[2].transform, false);
            item.transform.position = Ingredients[0].transform.position;
            return;
        }
        if (BeafPosition[1].transform.childCount == 1)
        {
            GameObject item = (GameObject)Instantiate(Resources.Load("Prefab/Food/ReadyBeaf", typeof(GameObject)));
            item.transform.SetParent(BeafPosition[1].transform, false);
            item.transform.position = Ingredients[0].transform.position;
            return;
        }
        if (BeafPosition[0].transform.childCount == 1)
        {
            GameObject item = (GameObject)Instantiate(Resources.Load("Prefab/Food/ReadyBeaf", typeof(GameObject)));
            item.transform.SetParent(BeafPosition[0].transform, false);
            item.transform.position = Ingredients[0].transform.position;
            return;
        }
    }
    private void LettuceClick()
    {
    }
    private void SugarClick()
    {
    }
    private void SweetClick()
    {
    }
    private void TomatoClick()
    {
    }
    private void DoughnutClick()
    {
        // Doughnuts fill slots 0 to 3 in rising order, opposite to beef, under the same one-child
        // rule, and each starts at the position of Ingredients[1].
        if (DoughnutPosition[0].transform.childCount == 1)
        {
            GameObject item = (GameObject)Instantiate(Resources.Load("Prefab/Food/NotDoughnut", typeof(GameObject)));
            item.transform.SetParent(DoughnutPosition[0].transform, false);
            item.transform.position = Ingredients[1].transform.position;
            return;
        }
        if (DoughnutPosition[1].transform.childCount == 1)
        {
            GameObject item = (GameObject)Instantiate(Resources.Load("Prefab/Food/NotDoughnut", typeof(GameObject)));
            item.transform.SetParent(DoughnutPosition[1].transform, false);
            item.transform.position = Ingredients[1].transform.position;
            return;
        }
        if (DoughnutPosition[2].transform.childCount == 1)
        {
            GameObject item = (GameObject)Instantiate(Resources.Load("Prefab/Food/NotDoughnut", typeof(GameObject)));
            item.transform.SetParent(DoughnutPosition[2].transform, false);
            item.transform.position = Ingredients[1].transform.position;
            return;
        }
        if (DoughnutPosition[3].transform.childCount == 1)
        {
            GameObject item = (GameObject)Instantiate(Resources.Load("Prefab/Food/NotDoughnut", typeof(GameObject)));
            item.transform.SetParent(DoughnutPosition[3].transform, false);
            item.transform.position = Ingredients[1].transform.position;
            return;
        }
    }
    //盘子点击事件
    private void PlateClick()
    {
        //对子节点为零的判断，可以加载到下一个节点
        if (PlatePosition[0].transform.childCount == 0)
        {
            GameObject item = (GameObject)Instantiate(Resources.Load("Prefab/Food/Plate1", typeof(GameObject)));
            item.transform.SetParent(PlatePosition[0].transform, false);
            // Every plate from this method lands on the same fixed world point (1.6, -2.3, 90),
            // whichever slot parents it; when all three slots hold something, nothing is added.
            item.transform.position = new Vector3(1.6f, -2.3f, 90);
        }
        else if (PlatePosition[1].transform.childCount == 0)
        {
            GameObject item = (GameObject)Instantiate(Resources.Load("Prefab/Food/Plate1", typeof(GameObject)));
            // This zero position is overwritten two lines below, so only the fixed world point
            // takes effect.
            item.transform.position = Vector3.zero;
            item.transform.SetParent(PlatePosition[1].transform, false);
            item.transform.position = new Vector3(1.6f, -2.3f, 90);
        }
        else if (PlatePosition[2].transform.childCount == 0)
        {
            GameObject item = (GameObject)Instantiate(Resources.Load("Prefab/Food/Plate1", typeof(GameObject)));
            item.transform.position = Vector3.zero;
            item.transform.SetParent(PlatePosition[2].transform, false);
            item.transform.position = new Vector3(1.6f, -2.3f, 90);
        }
    }
    /// <summary>
    /// The Plate1 button lands here and loads the Plate prefab, while the Plate button loads
    /// Plate1. The new plate goes into the first of three BeafPlatePositon slots with no children,
    /// at the fixed world point (0.1, -2.3, 90), and nothing is added when all three are occupied.
    /// </summary>
    private void PlateClick1()
    {
        if (BeafPlatePositon[0].transform.childCount == 0)
        {
            GameObject item = (GameObject)Instantiate(Resources.Load("Prefab/Food/Plate", typeof(GameObject)));
            item.transform.SetParent(BeafPlatePositon[0].transform, false);
            item.transform.position = new Vector3(0.1f, -2.3f,90);
            return;
        }
        if (BeafPlatePositon[1].transform.childCount == 0)
        {
            GameObject item = (GameObject)Instantiate(Resources.Load("Prefab/Food/Plate", typeof(GameObject)));
            item.transform.position = Vector3.zero;
            item.transform.SetParent(BeafPlatePositon[1].transform, false);
            item.transform.position = new Vector3(0.1f, -2.3f, 90);
            return;
        }
        if (BeafPlatePositon[2].transform.childCount == 0)
        {
            GameObject item = (GameObject)Instantiate(Resources.Load("Prefab/Food/Plate", typeof(GameObject)));
            item.transform.position = Vector3.zero;
            item.transform.SetParent(BeafPlatePositon[2].transform, false);
            item.transform.position = new Vector3(0.1f, -2.3f, 90);
            return;
        }
    }
}
