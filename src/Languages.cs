using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets the text of the attached Text component once, at Start, from the name of this object's
/// parent. Objects whose parent name matches no case keep whatever text the scene gave them.
/// </summary>
public class Languages : MonoBehaviour {
    private bool eng;
    private Text t1;
	void Start () {
        
        // GetComponent is called on this same object, so it needs a Text component here or every
        // assignment below fails.
        t1 = GetComponent<Text>();
        // Only an English system language gives English labels; every other system language, not
        // just Chinese, gets the Chinese strings.
        if (Application.systemLanguage != SystemLanguage.English)
        {
            eng = false;
        }
        else
        {
            eng = true;
        }
        // The match is on the exact parent name, case and spacing included, so renaming or
        // retyping a parent object in the scene silently drops its translation.
        switch (transform.parent.name)
        {
            case "Menu":
                if (eng)
                {
                    // These first cases call GetComponent again rather than using t1; both reach
                    // the same component.
                    GetComponent<Text>().text = "Menu";
                }
                else
                {
                    GetComponent<Text>().text = "菜单";
                }
                break;
            case "Upgrading":
                if (eng)
                {
                    GetComponent<Text>().text = "Upgrading...";
                }
                else
                {
                    GetComponent<Text>().text = "升级中...";
                }
                break;
            case "SureUp":
                if (eng)
                {
                    GetComponent<Text>().text = "Upgrade now";
                }
                else
                {
                    GetComponent<Text>().text = "立即完成";
                }
                break;
            case "NewGuide":
                if (eng)
                {
                    GetComponent<Text>().text = "New guide";
                }
                else
                {
                    GetComponent<Text>().text = "新手指南";
                }
                break;
            case "MachineUp":
                if (eng)
                {
                    GetComponent<Text>().text = "Upgrade";
                }
                else {
                    GetComponent<Text>().text = "升级餐厅";
                }
                break;
            case "CoalMachineUp":
                if (eng)
                {
                    t1.text = "Juice machine";
                }
                else
                {
                    t1.text = "橙汁机";
                }
                break;
            case "BeefFryingPan":
                if (eng)
                {
                    t1.text = "Stockpot";
                }
                else
                {
                    t1.text = "汤锅";
                }
                break;
            case "TableLock":
                if (eng)
                {
                    t1.text = "TableLock";
                }
                else
                {
                    t1.text = "桌面锁";
                }
                break;
            case "SweetPot":
                if (eng)
                {
                    t1.text = "Grill";
                }
                else
                {
                    t1.text = "烤肠架";
                }
                break;
            case "WarmingPot":
                if (eng)
                {
                    t1.text = "WarmingPot";
                }
                else
                {
                    t1.text = "保温锅";
                }
                break;
            case "ChipDisc":
                if (eng)
                {
                    t1.text = "Soybean Milk";
                }
                else
                {
                    t1.text = "豆浆盘";
                }
                break;
            case "BunPos":
                if (eng)
                {
                    t1.text = "Baozi";
                }
                else
                {
                    t1.text = "蒸包子";
                }
                break;
            case "UpBtn":
                if (eng)
                {
                    t1.text = "Upgrade";
                }
                else
                {
                    t1.text = "升级";
                }
                break;
            case "StartPoint":
                if (eng)
                {
                    t1.text = "Your Goal:";
                }
                else
                {
                    t1.text = "你的目标";
                }
                break;
            case "Earn":
                if (eng)
                {
                    t1.text = "Earn";
                }
                else
                {
                    t1.text = "赚取";
                }
                break;
            case "Tips":
                if (eng)
                {
                    t1.text = "Tips";
                }
                else
                {
                    t1.text = "小费";
                }
                break;
            // The case text must stay spelled as the parent object is named in the scene, or the
            // label is never set.
            case "Serivce":
                if (eng)
                {
                    t1.text = "Service Number:";
                }
                else
                {
                    t1.text = "服务顾客数量:";
                }
                break;
            case "NotService":
                if (eng)
                {
                    t1.text = "Lose Number:";
                }
                else
                {
                    t1.text = "丢失顾客数量:";
                }
                break;
            // This case name contains spaces and must match the parent name character for
            // character.
            case "Current Balance Number":
                if (eng)
                {
                    t1.text = "Current Balance Coins";
                }
                else
                {
                    t1.text = "所有金币总额:";
                }
                break;
            case "EarnNumber":
                if (eng)
                {
                    t1.text = "Current Earn Coins";
                }
                else
                {
                    t1.text = "当前赚取金币:";
                }
                break;
            case "MainMenu":
                if (eng)
                {
                    t1.text = "MainSence";
                }
                else
                {
                    t1.text = "主菜单";
                }
                break;
            case "ReStart":
                if (eng)
                {
                    t1.text = "Back";
                }
                else
                {
                    t1.text = "返回";
                }
                break;
            case "GoOn":
                if (eng)
                {
                    t1.text = "Resume";
                }
                else
                {
                    t1.text = "继续";
                }
                break;
            case "Setting":
                if (eng)
                {
                    t1.text = "Restart";
                }
                else
                {
                    t1.text = "从新开始";
                }
                break;
            // Objects instantiated at runtime get "(Clone)" appended to their name by Unity, so
            // this case only matches a spawned copy.
            case "MenuBtn(Clone)":
                if (eng)
                {
                    t1.text = "Menu";
                }
                else
                {
                    t1.text = "菜单";
                }
                break;
            case "NeedMoney":
                if (eng)
                {
                    t1.text = "Require more coins or diamonds";
                }
                else
                {
                    t1.text = "需要更多的金币或钻石";
                }
                break;
            case "UpFail":
                if (eng)
                {
                    t1.text = "This is the highest level";
                }
                else
                {
                    t1.text = "已经是最高等级";
                }
                break;
            case "CantPlay":
                if (eng)
                {
                    t1.text = "The limit of your failure times  have been reached today，please buy some power or try again tomorrow!";
                }
                else
                {
                    t1.text = "您今天的游戏失败次数已达上限,请购买体力或明天再试!";
                }
                break;
            case "Ok":
                if (eng)
                {
                    t1.text = "OK";
                }
                else
                {
                    t1.text = "知道了";
                }
                break;
            case "Button":
                if (eng)
                {
                    t1.text = "OK";
                }
                else
                {
                    t1.text = "完成";
                }
                break;
            case "Button1":
                if (eng)
                {
                    t1.text = "Yes";
                }
                else
                {
                    t1.text = "进入";
                }
                break;
            // Matches only a spawned copy of this object, since "(Clone)" is added when it is
            // instantiated.
            case "Complate(Clone)":
                if (eng)
                {
                    t1.text = "Tips:You can throw the rubbish into the trash can.";
                }
                else
                {
                    t1.text = "提示：你可以把尝试把不需要的食物扔进垃圾桶。";
                }
                break;
            case "Complate1":
                if (eng)
                {
                    t1.text = "Whether to enter the novice teaching?";
                }
                else
                {
                    t1.text = "是否进入新手引导？";
                }
                break;
            // The price labels are fixed text chosen by language alone; they are not read from any
            // store or currency setting.
            case "btn1":
                if (eng)
                {
                    t1.text = "$0.99";
                }
                else
                {
                    t1.text = "￥6";
                }
                break;
            case "btn2":
                if (eng)
                {
                    t1.text = "$4.99";
                }
                else
                {
                    t1.text = "￥30";
                }
                break;
            case "btn3":
                if (eng)
                {
                    t1.text = "$19.99";
                }
                else
                {
                    t1.text = "￥128";
                }
                break;
            case "btn4":
                if (eng)
                {
                    t1.text = "$99.99";
                }
                else
                {
                    t1.text = "￥648";
                }
                break;
            // The btn11 to btn44 cases repeat the btn1 to btn4 prices, so a price change has to be
            // made in both sets.
            case "btn11":
                if (eng)
                {
                    t1.text = "$0.99";
                }
                else
                {
                    t1.text = "￥6";
                }
                break;
            case "btn22":
                if (eng)
                {
                    t1.text = "$4.99";
                }
                else
                {
                    t1.text = "￥30";
                }
                break;
            case "btn33":
                if (eng)
                {
                    t1.text = "$19.99";
                }
                else
                {
                    t1.text = "￥128";
                }
                break;
            case "btn44":
                if (eng)
                {
                    t1.text = "$99.99";
                }
                else
                {
                    t1.text = "￥648";
                }
                break;
            // Amount labels for coin packs; English shows only the number, Chinese adds a currency
            // word before it.
            case "11":
                if (eng)
                {
                    t1.text = "3000";
                }
                else
                {
                    t1.text = "金币 3000";
                }
                break;
            case "12":
                if (eng)
                {
                    t1.text = "35000";
                }
                else
                {
                    t1.text = "金币 35000";
                }
                break;
            case "13":
                if (eng)
                {
                    t1.text = "150000";
                }
                else
                {
                    t1.text = "金币 150000";
                }
                break;
            case "14":
                if (eng)
                {
                    t1.text = "1000000";
                }
                else
                {
                    t1.text = "金币 1000000";
                }
                break;
            // Amount labels for diamond packs, following the same layout as the coin cases above.
            case "21":
                if (eng)
                {
                    t1.text = "15";
                }
                else
                {
                    t1.text = "钻石 15";
                }
                break;
            case "22":
                if (eng)
                {
                    t1.text = "90";
                }
                else
                {
                    t1.text = "钻石 90";
                }
                break;
            case "23":
                if (eng)
                {
                    t1.text = "500";
                }
                else
                {
                    t1.text = "钻石 500";
                }
                break;
            case "24":
                if (eng)
                {
                    t1.text = "5000";
                }
                else
                {
                    t1.text = "钻石 5000";
                }
                break;
            case "Custorm":
                if (eng)
                {
                    t1.text = "Customers";
                }
                else
                {
                    t1.text = "顾客数";
                }
                break;
        }
	}
	
}
