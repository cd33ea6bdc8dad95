/*
 * Runs a seven-day daily sign-in reward. On start a coroutine fetches the current time from a
 * remote time service and takes its day of the month. It compares that day with the day saved last
 * time, and from this sets which day of the cycle the player is on and whether today's reward was
 * already claimed. It saves both and switches the reward panels to match. GetSign, called from the
 * UI, grants that day's coins or diamonds once and saves them.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
public class SignPanelManager : Top
{
    //影响签到奖励数量和解锁状态的变量
    private int nowday;
    /// <summary>
    /// Holds only a day of the month, 1 to 31, as saved under LastDay, not a full date.
    /// </summary>
    private int yesterday;
    private int lastHour;
    // Nothing can be claimed until GetTime has read the day and the saved claim.
    private int isGet = 1;
    //影响解锁ui状态的变量
    private int signTimes = 1;
    /// <summary>
    /// Pairs of objects, two per day: day d uses elements 2d-2 and 2d-1, so seven days need at
    /// least 14 elements; day 3, for example, uses elements 4 and 5.
    /// </summary>
    public GameObject[] signPanel;
    IEnumerator GetTime()
    {

        string url = "http://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=1";
        WWW www = new WWW(url);
        yield return www;

        print(www.text);
        // Without an answer there is no day to read: nothing can be claimed and the panels stay
        // as they are.
        if (string.IsNullOrEmpty(www.text))
        {
            yield break;
        }

        string timeStr = www.text.Substring(2);
        DateTime time = DateTime.MinValue;

        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); // 当地时区
        time = startTime.AddMilliseconds(Convert.ToDouble(timeStr)); // 13位，不带小数点
        print(time);
        // Only the day of the month is kept; the month and year are dropped.
        nowday = time.Day;
        // GetInt returns 0 when GetSign has never been saved, so on first launch today's reward
        // can be claimed; with no SignTimes key the block below is skipped and the player starts
        // on day 1.
        isGet = PlayerPrefs.GetInt("GetSign");

        if (PlayerPrefs.HasKey("SignTimes"))
        {
            yesterday = PlayerPrefs.GetInt("LastDay");
            // Counts as the next day when the day rises by exactly 1, or when the month rolls
            // over: 31 to 1 gives yesterday - nowday = 30, and 30 to 1 gives 29.
            if (nowday - yesterday == 1||yesterday - nowday == 30 || yesterday - nowday == 29)
            {
                signTimes = PlayerPrefs.GetInt("SignTimes");
                signTimes++;
                // A new day's claim is cleared and saved, as the reset below does.
                isGet = 0;
                PlayerPrefs.SetInt("GetSign", isGet);
                // After day 7 the cycle starts again: a saved 7 plus one gives 8, which is reset
                // to 1.
                if (signTimes > 7)//重新签到
                {
                    signTimes = 1;
                }
            }
            else if (nowday - yesterday == 0)
            {
                // Same day: both values come back as saved, so a reward claimed earlier today
                // stays claimed.
                isGet = PlayerPrefs.GetInt("GetSign");
                signTimes = PlayerPrefs.GetInt("SignTimes");

            }
            else
            {
                // Any other gap, such as a skipped day, sends the streak back to day 1 with an
                // unclaimed reward.
                signTimes = 1;
                isGet = 0;

                PlayerPrefs.SetInt("GetSign", isGet);
            }
        }
        // Saved on each run that gets this far, so opening the game a second time on the same day
        // lands in the same-day branch.
        PlayerPrefs.SetInt("SignTimes", signTimes);
        PlayerPrefs.SetInt("LastDay", nowday);
        



        // For day n, each earlier day's pair shows its even element and hides its odd one; day n
        // hides its odd element and shows its even one only once claimed. For day 3 unclaimed,
        // elements 0 and 2 are shown, 1, 3 and 5 hidden, and 4 is left as it is.
        switch (signTimes)
        {

            case 1:
                {
                    signPanel[1].gameObject.SetActive(false);
                    if (isGet == 1)
                    {
                        signPanel[0].gameObject.SetActive(true);
                    }
                }
                break;
            case 2:
                {
                    signPanel[0].gameObject.SetActive(true);
                    signPanel[1].gameObject.SetActive(false);
                    signPanel[3].gameObject.SetActive(false);
                    if (isGet == 1)
                    {
                        signPanel[2].gameObject.SetActive(true);
                    }
                }
                break;
            case 3:
                {
                    signPanel[0].gameObject.SetActive(true);
                    signPanel[1].gameObject.SetActive(false);
                    signPanel[2].gameObject.SetActive(true);
                    signPanel[3].gameObject.SetActive(false);
                    signPanel[5].gameObject.SetActive(false);
                    if (isGet == 1)
                    {
                        signPanel[4].gameObject.SetActive(true);
                    }
                }
                break;
            case 4:
                {
                    signPanel[0].gameObject.SetActive(true);
                    signPanel[1].gameObject.SetActive(false);
                    signPanel[2].gameObject.SetActive(true);
                    signPanel[3].gameObject.SetActive(false);
                    signPanel[4].gameObject.SetActive(true);
                    signPanel[5].gameObject.SetActive(false);
                    signPanel[7].gameObject.SetActive(false);
                    if (isGet == 1)
                    {
                        signPanel[6].gameObject.SetActive(true);
                    }
                }
                break;
            case 5:
                {
                    signPanel[0].gameObject.SetActive(true);
                    signPanel[1].gameObject.SetActive(false);
                    signPanel[2].gameObject.SetActive(true);
                    signPanel[3].gameObject.SetActive(false);
                    signPanel[4].gameObject.SetActive(true);
                    signPanel[5].gameObject.SetActive(false);
                    signPanel[6].gameObject.SetActive(true);
                    signPanel[7].gameObject.SetActive(false);
                    signPanel[9].gameObject.SetActive(false);
                    if (isGet == 1)
                    {
                        signPanel[8].gameObject.SetActive(true);
                    }
                }
                break;
            case 6:
                {
                    signPanel[0].gameObject.SetActive(true);
                    signPanel[1].gameObject.SetActive(false);
                    signPanel[2].gameObject.SetActive(true);
                    signPanel[3].gameObject.SetActive(false);
                    signPanel[4].gameObject.SetActive(true);
                    signPanel[5].gameObject.SetActive(false);
                    signPanel[6].gameObject.SetActive(true);
                    signPanel[7].gameObject.SetActive(false);
                    signPanel[8].gameObject.SetActive(true);
                    signPanel[9].gameObject.SetActive(false);
                    signPanel[11].gameObject.SetActive(false);
                    if (isGet == 1)
                    {
                        signPanel[10].gameObject.SetActive(true);
                    }
                }
                break;
            case 7:
                {
                    signPanel[0].gameObject.SetActive(true);
                    signPanel[1].gameObject.SetActive(false);
                    signPanel[2].gameObject.SetActive(true);
                    signPanel[3].gameObject.SetActive(false);
                    signPanel[4].gameObject.SetActive(true);
                    signPanel[5].gameObject.SetActive(false);
                    signPanel[6].gameObject.SetActive(true);
                    signPanel[7].gameObject.SetActive(false);
                    signPanel[8].gameObject.SetActive(true);
                    signPanel[9].gameObject.SetActive(false);
                    signPanel[10].gameObject.SetActive(true);
                    signPanel[11].gameObject.SetActive(false);
                    signPanel[13].gameObject.SetActive(false);
                    if (isGet == 1)
                    {
                        signPanel[12].gameObject.SetActive(true);
                    }
                }
                break;


        }
        

    }
    
    void Start()
    {
        StartCoroutine(GetTime());
    }
    public void GetSign()
    {
        // Already claimed, or GetTime has not finished yet: nothing is granted.
        if (isGet == 1)
        {
            return;
        }
        else
        {
            isGet = 1;
            
            PlayerPrefs.SetInt("GetSign", isGet);
            // Odd days give coins (200, 300, 450 and 700 on days 1, 3, 5 and 7) and even days give
            // diamonds (2, 3 and 4 on days 2, 4 and 6); the Unlock child of that day's panel is
            // then shown.
            switch (signTimes)
            {
                case 1:
                    {
                        Top.TotalCoins += 200f;
                        transform.Find("Panel1/Unlock").gameObject.SetActive(true);
                    }
                    break;
                case 2:
                    {
                        Top.Diamonds += 2f;
                        transform.Find("Panel2/Unlock").gameObject.SetActive(true);
                    }
                    break;
                case 3:
                    {
                        Top.TotalCoins += 300f;
                        transform.Find("Panel3/Unlock").gameObject.SetActive(true);
                    }
                    break;
                case 4:
                    {
                        Top.Diamonds += 3f;
                        transform.Find("Panel4/Unlock").gameObject.SetActive(true);
                    }
                    break;
                case 5:
                    {
                        Top.TotalCoins += 450f;
                        transform.Find("Panel5/Unlock").gameObject.SetActive(true);
                    }
                    break;
                case 6:
                    {
                        Top.Diamonds += 4f;
                        transform.Find("Panel6/Unlock").gameObject.SetActive(true);
                    }
                    break;
                case 7:
                    {
                        Top.TotalCoins += 700f;
                        transform.Find("Panel7/Unlock").gameObject.SetActive(true);
                    }
                    break;


            }
            // Both totals are saved and shown whichever day it is. The two displays are found by
            // tag, so objects tagged UpdateDiamonds and UpdateCoins, each with a Text component,
            // must exist in the scene.
            PlayerPrefs.SetFloat("Diamond", Top.Diamonds);
            PlayerPrefs.SetFloat("TotalCoins", Top.TotalCoins);
            GameObject.FindGameObjectWithTag("UpdateDiamonds").GetComponent<Text>().text = "" + Top.Diamonds;
            GameObject.FindGameObjectWithTag("UpdateCoins").GetComponent<Text>().text = "" + Top.TotalCoins;
        }
    }
    /// <summary>
    /// 关闭面板
    /// </summary>
    public void close()
    {
        // The panel is moved to (0, 1500, 0) rather than deactivated, so it stays active and this
        // component keeps running.
        transform.position = new Vector3(0, 1500, 0);
    }
}
