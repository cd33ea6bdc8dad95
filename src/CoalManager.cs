/*
 * Drives an item that spoils. Thirty seconds after Start its sprite becomes Food/WaterBad,
 * MilkTeaDrag is disabled, it returns to its start position and its Button is enabled. A click
 * after that tweens it to TrashPosition over 0.6 seconds, then sets OutTheTrash on the
 * GameManager's MainManager2 and destroys the item.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class CoalManager : Top
{
    MilkTeaDrag drag;
    Image img;
    float time;
    Transform ani;
    GameObject cookOkAui;
    Vector3 startPos;
    // Use this for initialization
    void Start()
    {
        base.Start();
        img = GetComponent<Image>();
        drag = GetComponent<MilkTeaDrag>();
        StartCoroutine(CoalStart());
        startPos = transform.position;
    }
    IEnumerator CoalStart()
    {
        yield return new WaitForSeconds(30);
        img.sprite = Resources.Load("Food/WaterBad", typeof(Sprite)) as Sprite;
        drag.enabled = false;
        transform.position = startPos;
        transform.GetComponent<Button>().enabled = true;
    }
    IEnumerator AniDisplay()
    {
        yield return new WaitForSeconds(0.8f);
        ani.gameObject.SetActive(true);
    }
    public void ClickBad()
    {
        // While MilkTeaDrag is still enabled the item has not spoiled, so the click is ignored.
        if (drag.enabled)
        {
            return;
        }
        else
        {
            GameObject trash = GameObject.Find("TrashPosition");
            transform.DOMove(trash.transform.position, 0.6f);
            StartCoroutine(Des());
        }
    }
    IEnumerator Des()
    {
        MainManager2 m2 = GameObject.Find("GameManager").GetComponent<MainManager2>();
        yield return new WaitForSeconds(0.6f);
        m2.OutTheTrash = true;
        Destroy(gameObject);
    }
}
