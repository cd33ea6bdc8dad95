/*
 * When cook is called, shows the PotAni and PotAni3 children for eight seconds, then hides them
 * and enables DragToCustorms on the first child of this object's parent. It creates the
 * Audio/CookOkAni prefab if Top.SoundOpen is true and then disables this component.
 */
using UnityEngine;
using System.Collections;

public class FoodCook : Top
{
    Transform foodDish;
    Transform cookAni;
    Transform cookAni2;
    Transform cookAni3;
    GameObject cookOkAui;
	// Use this for initialization
	void Start () {
        
	}
    public void cook()
    {
        StartCoroutine(cookStart());
    }
    IEnumerator cookStart()
    {
        cookAni = transform.Find("PotAni");
        cookAni.gameObject.SetActive(true);
        cookAni3 = transform.Find("PotAni3");
        cookAni3.gameObject.SetActive(true);
        yield return new WaitForSeconds(8);
        foodDish = transform.parent.GetChild(0);
        cookAni.gameObject.SetActive(false);
        cookAni3.gameObject.SetActive(false);
        foodDish.gameObject.GetComponent<DragToCustorms>().enabled = true;
        if (Top.SoundOpen)
        {
            cookOkAui = Instantiate(Resources.Load("Audio/CookOkAni", typeof(GameObject))) as GameObject;
        }
        this.enabled = false;
    }

}
