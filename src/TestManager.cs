/*
 * Drives a scripted tutorial scene. It wires the Beaf, Beaf1 and TipCoins buttons to OnClick, and
 * each step writes a step number into the child Finger's FingerClick.change. Beaf sets 1 and
 * reveals the ready beef and Beaf1. Beaf1 sets 2 and shows the plate. The coaladd drops call
 * Humburger, which sets 3 and shows the noodle, then Humburger1, which sets 4 and shows
 * CoalMachine, then End, which sets 5, hides NpcTest and shows TipCoins. A TipCoins click spawns
 * the Complate prefab under this object.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class TestManager : MonoBehaviour
{
    FingerClick fingerclick;
    // Use this for initialization
    void Start()
    {
        fingerclick = transform.Find("Finger").GetComponent<FingerClick>();

        List<string> btnNames = new List<string>()
        {
                "Beaf",
            "Beaf1",
            "TipCoins"
        };
        foreach (var name in btnNames)
        {
            Transform btnObj = transform.Find(name);
            // A missing child or Button is skipped without error.
            if (btnObj != null)
            {
                Button btn = btnObj.GetComponent<Button>();
                if (btn != null)
                {
                    // btnObj is a fresh variable on each pass, so each lambda hands OnClick its
                    // own button.
                    btn.onClick.AddListener(() => { OnClick(btnObj); });
                }
            }
        }
    }
    void OnClick(Transform sender)
    {
        switch (sender.name)
        {
            case "Beaf1":
                fingerclick.change = 2;
                transform.Find("Plate(Clone)").gameObject.SetActive(true);
                break;
            case "Beaf":
                fingerclick.change = 1;
                transform.Find("ReadyBeaf(Clone)").gameObject.SetActive(true);
                transform.Find("Beaf1").gameObject.SetActive(true);
                break;
            case "TipCoins":
                GameObject ani = Instantiate(Resources.Load("Prefab/UIPrefab/Complate", typeof(GameObject))) as GameObject;
                ani.transform.SetParent(transform, false);
                break;
        }

    }
    public void Humburger()
    {
        transform.Find("Noodle(Clone)").gameObject.SetActive(true);
        fingerclick.change = 3;
    }
    public void Humburger1()
    {
        transform.Find("CoalMachine").gameObject.SetActive(true);
        fingerclick.change = 4;
    }
    public void End()
    {
        fingerclick.change = 5;
        transform.Find("NpcTest").gameObject.SetActive(false);
        transform.Find("TipCoins").gameObject.SetActive(true);
    }
}
