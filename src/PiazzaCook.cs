/*
 * Cooks an item in place: dragging and animation stay off until cookedTime passes, then the
 * animator runs, the parent's door opens, a sound object is spawned and DragToCustorms is added.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;

public class PiazzaCook : Top
{
    public float cookedTime=6;
    public float badTime = 15;
    public float time;
    Image badImage;
    GameObject cookOkAui;

    Animator ani;
    DragToBake drag;
    public bool WramPot;

    //oven pizza
    OpenBakeDoor obd;
    void Start()
    {
        // At BakePosition11 the wait becomes 0.5 seconds, the item moves behind its siblings, and
        // the door starts closed until cook opens it.
        if (transform.parent.name == "BakePosition11")//the position has baked door
        {
            cookedTime = 0.5f;
            transform.SetAsFirstSibling();
            obd = transform.parent.GetComponent<OpenBakeDoor>();
            obd.Close();
        }
      


        badImage = GetComponent<Image>();
        if (SoundOpen)
        {
        }

        ani = GetComponent<Animator>();
        ani.enabled = false;

        drag = GetComponent<DragToBake>();
        drag.enabled = false;

        StartCoroutine(cook());
    }

    IEnumerator cook() {
        yield return new WaitForSeconds(cookedTime);
        ani.enabled = true;
        obd = transform.parent.GetComponent<OpenBakeDoor>();
        obd.Open();

        cookOkAui = Instantiate(Resources.Load("Audio/CookOkAni", typeof(GameObject)))as GameObject;
        gameObject.AddComponent<DragToCustorms>();

    }

}
