/*
 * Whenever this object has no children, creates a Food/2Ice instance under it, names it 2Ice and
 * fetches the IngredientsClickController2 from the assigned manager.
 */
using UnityEngine;
using UnityEngine.UI;
public class AutoIceManager2 : MonoBehaviour
{
    GameObject Ice;
    public GameObject manager;
    IngredientsClickController2 ing;
    // Update is called once per frame
    void Update()
    {
        if (transform.childCount == 0)
        {
            Ice = Instantiate(Resources.Load("Food/2Ice", typeof(GameObject))) as GameObject;
            Ice.transform.SetParent(transform, false);
            Ice.name = "2Ice";
            ing = manager.GetComponent<IngredientsClickController2>();
        }
    }
}
