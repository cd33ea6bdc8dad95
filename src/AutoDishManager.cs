/*
 * Sets up a pot holder, then once a second adds a Hotpot/FoodDish instance named FoodDish as its
 * first child whenever that first child is named CookPositon.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class AutoDishManager : MonoBehaviour
{

    public void Start()
    {
        if (this.GetComponent<Image>().sprite.name == "huoguo1(2)")
        {
            this.GetComponent<Image>().sprite = Resources.Load("Food/BakeUp", typeof(Sprite)) as Sprite;
            this.transform.Find("Pot").GetComponent<BoxCollider2D>().enabled = true;
        }
        StartCoroutine(auto());
    }
    public void autoDish()
    {
        GameObject foodDish = Instantiate(Resources.Load("Hotpot/FoodDish", typeof(GameObject))) as GameObject;
        foodDish.transform.SetParent(transform, false);
        foodDish.transform.SetAsFirstSibling();
        foodDish.name = "FoodDish";
    }
    IEnumerator auto()
    {
        yield return new WaitForSeconds(1);
        // Each new dish becomes child 0, so another dish is added only once CookPositon is first
        // again.
        if (transform.GetChild(0).name == "CookPositon")
        {
            autoDish();
        }
        StartCoroutine(auto());
    }
}
