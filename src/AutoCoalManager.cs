/*
 * Keeps this object stocked: whenever it has no children, it creates a new Food/Tea prefab
 * instance and parents it here.
 */
using UnityEngine;
using UnityEngine.UI;
public class AutoCoalManager : MonoBehaviour
{
    GameObject coal;

    void Start()
    {
    }
    void Update()
    {
        if (transform.childCount == 0)
        {
            coal = Instantiate(Resources.Load("Food/Tea", typeof(GameObject))) as GameObject; 
            coal.transform.SetParent(transform, false);
        }
    }
}
