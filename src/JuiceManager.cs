/*
 * Runs a juice bottle. A tap plays a click sound and, if no juice is waiting and no brew is
 * running, swaps the bottle sprite. It plays the DOTween animation for JuiceComplateTime seconds,
 * then restores the sprite and adds a new Juice object as a child.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class JuiceManager : Top
{
    private Transform water;
    private Transform Bottle;
    private GameObject WaterObj;
    private bool canStart;
    private DG.Tweening.DOTweenAnimation bottleAni;
    private Image bottleImage;


    void Start()
    {
        base.Start();
        bottleAni = transform.Find("Bottle").GetComponent<DG.Tweening.DOTweenAnimation>();
        bottleImage = transform.Find("Bottle").GetComponent<Image>();
        // Paused at start so the bottle animates only while a brew is running.
        bottleAni.DOPause();
    }

    public void ClickStart()
    {
        GameObject btnClickAui = Instantiate(Resources.Load("Audio/BtnClickAudio", typeof (GameObject))) as GameObject;

        Destroy(btnClickAui, 1f);
        
        // The Bottle is the only child until a brew ends. Adding Juice makes the count 2 and
        // blocks new brews until that juice is removed.
        if (transform.childCount == 1)
        {
            if (canStart) return;
            StartCoroutine(BottleManager());
        }
    }

    IEnumerator BottleManager()
    {
        bottleImage.sprite = Resources.Load("Food/Water2", typeof(Sprite)) as Sprite;
        bottleAni.DOPlay();
        // Set as soon as a brew starts, so a second tap during the wait returns early.
        canStart = true;
        print(JuiceComplateTime);
        yield return new WaitForSeconds(JuiceComplateTime);
        bottleAni.DOPause();
        bottleImage.sprite = Resources.Load("Food/Water", typeof(Sprite)) as Sprite;
        bottleImage.color = Color.white;
        canStart = false;
        WaterObj = Instantiate(Resources.Load("Food/Juice", typeof(GameObject))) as GameObject;
        GameObject cookOkAui = Instantiate(Resources.Load("Audio/CookOkAni", typeof(GameObject))) as GameObject;
        Destroy(cookOkAui, 1f);
        // Parenting the juice here raises childCount, which is what ClickStart checks.
        WaterObj.transform.SetParent(transform, false);
    }
        
   }
