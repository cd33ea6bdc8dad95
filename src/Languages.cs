/*
 * Sets the text of a UI Text label once, at start, to an English or a Chinese string chosen by the
 * name of the label's parent object. Start first picks the language from the device's system
 * language. It then matches the parent's name against a fixed list of case-sensitive names and
 * writes the matching string. A parent name not in the list leaves the text as it was in the
 * scene. The object needs a Text component and a parent, since both are read without a null check.
 */
using UnityEngine;
using UnityEngine.UI;

public class Languages : MonoBehaviour {
    /// <summary>
    /// True only when the system language is exactly English; any other system language, for
    /// example French or Japanese, gets the Chinese strings.
    /// </summary>
    private bool eng;
    private Text label;
	/// <summary>
	/// All the work happens in this single Start call and nothing runs it again, so any other
	/// script that writes the same Text later replaces what is set here.
	/// </summary>
	void Start () {
        
        label = GetComponent<Text>();
        // The language is read only here, so changing the system language while the game runs does
        // not relabel the text until the object starts again.
        if (Application.systemLanguage != SystemLanguage.English)
        {
            eng = false;
        }
        else
        {
            eng = true;
        }
        // The choice is made by the parent's name, not this object's, so labels under differently
        // named parents can share this one component. Renaming a parent in the scene drops its
        // label out of every case, leaving the scene text in place.
        switch (transform.parent.name)
        {
            case "Menu":
                // eng is fixed above for the whole switch, so every case comes down to one two-way
                // choice between a fixed English and a fixed Chinese string.
                if (eng)
                {
                    // These first cases call GetComponent again rather than using label; both
                    // reach the same component.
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
            // MachineUp and UpBtn get the same English text but different Chinese text, so the two
            // cases can't be merged without changing one Chinese label.
            case "MachineUp":
                if (eng)
                {
                    GetComponent<Text>().text = "Upgrade";
                }
                else {
                    GetComponent<Text>().text = "升级餐厅";
                }
                break;
            // From here on the shown text need not echo the parent name: a parent named
            // CoalMachineUp gets the juice-machine text, BeefFryingPan the stockpot text, and
            // SweetPot the grill text.
            case "CoalMachineUp":
                if (eng)
                {
                    label.text = "Juice machine";
                }
                else
                {
                    label.text = "橙汁机";
                }
                break;
            case "BeefFryingPan":
                if (eng)
                {
                    label.text = "Stockpot";
                }
                else
                {
                    label.text = "汤锅";
                }
                break;
            case "TableLock":
                if (eng)
                {
                    label.text = "TableLock";
                }
                else
                {
                    label.text = "桌面锁";
                }
                break;
            case "SweetPot":
                if (eng)
                {
                    label.text = "Grill";
                }
                else
                {
                    label.text = "烤肠架";
                }
                break;
            case "WarmingPot":
                if (eng)
                {
                    label.text = "WarmingPot";
                }
                else
                {
                    label.text = "保温锅";
                }
                break;
            case "ChipDisc":
                if (eng)
                {
                    label.text = "Soybean Milk";
                }
                else
                {
                    label.text = "豆浆盘";
                }
                break;
            case "BunPos":
                if (eng)
                {
                    label.text = "Baozi";
                }
                else
                {
                    label.text = "蒸包子";
                }
                break;
            case "UpBtn":
                if (eng)
                {
                    label.text = "Upgrade";
                }
                else
                {
                    label.text = "升级";
                }
                break;
            case "StartPoint":
                if (eng)
                {
                    label.text = "Your Goal:";
                }
                else
                {
                    label.text = "你的目标";
                }
                break;
            case "Earn":
                if (eng)
                {
                    label.text = "Earn";
                }
                else
                {
                    label.text = "赚取";
                }
                break;
            case "Tips":
                if (eng)
                {
                    label.text = "Tips";
                }
                else
                {
                    label.text = "小费";
                }
                break;
            // Case labels are compared exactly, so the parent must be spelled Serivce, as here,
            // and Current Balance Number below must keep its spaces.
            case "Serivce":
                if (eng)
                {
                    label.text = "Service Number:";
                }
                else
                {
                    label.text = "服务顾客数量:";
                }
                break;
            case "NotService":
                if (eng)
                {
                    label.text = "Lose Number:";
                }
                else
                {
                    label.text = "丢失顾客数量:";
                }
                break;
            case "Current Balance Number":
                if (eng)
                {
                    label.text = "Current Balance Coins";
                }
                else
                {
                    label.text = "所有金币总额:";
                }
                break;
            case "EarnNumber":
                if (eng)
                {
                    label.text = "Current Earn Coins";
                }
                else
                {
                    label.text = "当前赚取金币:";
                }
                break;
            case "MainMenu":
                if (eng)
                {
                    label.text = "MainSence";
                }
                else
                {
                    label.text = "主菜单";
                }
                break;
            // ReStart gets the Back text and Setting gets the Restart text; what is shown follows
            // these cases, not the names.
            case "ReStart":
                if (eng)
                {
                    label.text = "Back";
                }
                else
                {
                    label.text = "返回";
                }
                break;
            case "GoOn":
                if (eng)
                {
                    label.text = "Resume";
                }
                else
                {
                    label.text = "继续";
                }
                break;
            case "Setting":
                if (eng)
                {
                    label.text = "Restart";
                }
                else
                {
                    label.text = "从新开始";
                }
                break;
            // Unity appends (Clone) to the names of instantiated copies, so this case matches a
            // menu button created at runtime from a prefab and gives the same strings as the Menu
            // case. Complate(Clone) below matches the same way.
            case "MenuBtn(Clone)":
                if (eng)
                {
                    label.text = "Menu";
                }
                else
                {
                    label.text = "菜单";
                }
                break;
            case "NeedMoney":
                if (eng)
                {
                    label.text = "Require more coins or diamonds";
                }
                else
                {
                    label.text = "需要更多的金币或钻石";
                }
                break;
            case "UpFail":
                if (eng)
                {
                    label.text = "This is the highest level";
                }
                else
                {
                    label.text = "已经是最高等级";
                }
                break;
            case "CantPlay":
                if (eng)
                {
                    label.text = "The limit of your failure times  have been reached today，please buy some power or try again tomorrow!";
                }
                else
                {
                    label.text = "您今天的游戏失败次数已达上限,请购买体力或明天再试!";
                }
                break;
            // Ok and Button both read OK in English but differ in Chinese, so the name given to a
            // dialog button's parent decides its Chinese text.
            case "Ok":
                if (eng)
                {
                    label.text = "OK";
                }
                else
                {
                    label.text = "知道了";
                }
                break;
            case "Button":
                if (eng)
                {
                    label.text = "OK";
                }
                else
                {
                    label.text = "完成";
                }
                break;
            case "Button1":
                if (eng)
                {
                    label.text = "Yes";
                }
                else
                {
                    label.text = "进入";
                }
                break;
            case "Complate(Clone)":
                if (eng)
                {
                    label.text = "Tips:You can throw the rubbish into the trash can.";
                }
                else
                {
                    label.text = "提示：你可以把尝试把不需要的食物扔进垃圾桶。";
                }
                break;
            case "Complate1":
                if (eng)
                {
                    label.text = "Whether to enter the novice teaching?";
                }
                else
                {
                    label.text = "是否进入新手引导？";
                }
                break;
            // English shows a dollar price and Chinese a ￥ price, in four tiers from btn1 to btn4.
            // btn11 to btn44 repeat the same four pairs, so a price change must be made in both
            // sets.
            case "btn1":
                if (eng)
                {
                    label.text = "$0.99";
                }
                else
                {
                    label.text = "￥6";
                }
                break;
            case "btn2":
                if (eng)
                {
                    label.text = "$4.99";
                }
                else
                {
                    label.text = "￥30";
                }
                break;
            case "btn3":
                if (eng)
                {
                    label.text = "$19.99";
                }
                else
                {
                    label.text = "￥128";
                }
                break;
            case "btn4":
                if (eng)
                {
                    label.text = "$99.99";
                }
                else
                {
                    label.text = "￥648";
                }
                break;
            case "btn11":
                if (eng)
                {
                    label.text = "$0.99";
                }
                else
                {
                    label.text = "￥6";
                }
                break;
            case "btn22":
                if (eng)
                {
                    label.text = "$4.99";
                }
                else
                {
                    label.text = "￥30";
                }
                break;
            case "btn33":
                if (eng)
                {
                    label.text = "$19.99";
                }
                else
                {
                    label.text = "￥128";
                }
                break;
            case "btn44":
                if (eng)
                {
                    label.text = "$99.99";
                }
                else
                {
                    label.text = "￥648";
                }
                break;
            // Cases 11 to 14 are coin amounts and 21 to 24 diamond amounts. The English text is
            // the bare number while the Chinese text puts a word before the same number, so both
            // branches must change together, for example 3000 in both for case 11.
            case "11":
                if (eng)
                {
                    label.text = "3000";
                }
                else
                {
                    label.text = "金币 3000";
                }
                break;
            case "12":
                if (eng)
                {
                    label.text = "35000";
                }
                else
                {
                    label.text = "金币 35000";
                }
                break;
            case "13":
                if (eng)
                {
                    label.text = "150000";
                }
                else
                {
                    label.text = "金币 150000";
                }
                break;
            case "14":
                if (eng)
                {
                    label.text = "1000000";
                }
                else
                {
                    label.text = "金币 1000000";
                }
                break;
            case "21":
                if (eng)
                {
                    label.text = "15";
                }
                else
                {
                    label.text = "钻石 15";
                }
                break;
            case "22":
                if (eng)
                {
                    label.text = "90";
                }
                else
                {
                    label.text = "钻石 90";
                }
                break;
            case "23":
                if (eng)
                {
                    label.text = "500";
                }
                else
                {
                    label.text = "钻石 500";
                }
                break;
            case "24":
                if (eng)
                {
                    label.text = "5000";
                }
                else
                {
                    label.text = "钻石 5000";
                }
                break;
            // Each case sets the text once and breaks, and no case falls through to another; a new
            // label needs its own case with both strings.
            case "Custorm":
                if (eng)
                {
                    label.text = "Customers";
                }
                else
                {
                    label.text = "顾客数";
                }
                break;
        }
	}
	
}
