/*
 * Animates an ice maker. Start picks a travel time from the saved SaveIcePowderLevel string, plays
 * both child tweens and slides one Hotpot/Ice instance linearly to local (0, -32). When the time
 * is up, the ice moves under MainManager keeping its world position, DragToCustorms is enabled on
 * it and the tweens pause.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class IceAni : Top
{
    DOTweenAnimation ani1;
    DOTweenAnimation ani2;
    int time;
    // Use this for initialization
    void Start()
    {
        Top.SaveIcePowderLevel = PlayerPrefs.GetString("SaveIcePowderLevel");
        // SaveIcePowderLevel1 gives 5 seconds and SaveIcePowderLevel2 gives 3; any other stored
        // value leaves time at 0, so the move and wait end at once.
        if (Top.SaveIcePowderLevel == "SaveIcePowderLevel1")
        {
            time = 5;
        }
        else if (Top.SaveIcePowderLevel == "SaveIcePowderLevel2")
        {
            time = 3;
        }
        print(Top.SaveIcePowderLevel);
        ani1 = transform.Find("1").GetComponent<DOTweenAnimation>();
        ani2 = transform.Find("2").GetComponent<DOTweenAnimation>();
        StartIce();
    }
    public void StartIce()
    {
        ani1.DOPlay();
        ani2.DOPlay();
        StartCoroutine(InstanceIce());
    }
    IEnumerator InstanceIce()
    {
        GameObject ice = Instantiate(Resources.Load("Hotpot/Ice", typeof(GameObject))) as GameObject;
        ice.transform.SetParent(transform, false);
        var t = ice.transform.DOLocalMove(new Vector3(0f, -32f, 0), time);
        t.SetEase(Ease.Linear);
        ice.name = "Ice";
        yield return new WaitForSeconds(time);
        ice.transform.SetParent(GameObject.Find("MainManager").transform, true);
        ice.GetComponent<DragToCustorms>().enabled = true;
        ani1.DOPause();
        ani2.DOPause();
    }
}
