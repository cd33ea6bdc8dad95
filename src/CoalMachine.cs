/*
 * Keeps one, two or three bottle slots under this machine filled with Prefab/Food/Coal instances.
 * Start reads the machine's sprite name once to fix the slot count: Coal1 gives one slot, Coal2
 * gives two and any other name gives three. It also caches the matching CoalBottleL child
 * transforms, found by name. Each frame Update creates a coal in every cached slot that has no
 * children, so an emptied slot is refilled on a following frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoalMachine : MonoBehaviour {
    Image thisImage;
    Transform CoalBottlel11;
    Transform CoalBottlel21;
    Transform CoalBottlel22;
    Transform CoalBottlel31;
    Transform CoalBottlel32;
    Transform CoalBottlel33;
    /// <summary>
    /// bottleCount selects which cached fields Update reads; the fields for the other counts stay
    /// null.
    /// </summary>
    int bottleCount;
    // Use this for initialization
    void Start () {
        thisImage = GetComponent<Image>();
        if (thisImage.sprite.name == "Coal1")
        {
            bottleCount = 1;
            CoalBottlel11 = transform.Find("CoalBottleL11");
        }
        else if (thisImage.sprite.name == "Coal2")
        {
            bottleCount = 2;
            CoalBottlel22 = transform.Find("CoalBottleL22");
            CoalBottlel21 = transform.Find("CoalBottleL21");
        }
        else
        {
            bottleCount = 3;
            CoalBottlel31 = transform.Find("CoalBottleL31");
            CoalBottlel32 = transform.Find("CoalBottleL32");
            CoalBottlel33 = transform.Find("CoalBottleL33");
        }
    }
    void Update()
    {
        if (bottleCount == 1)
        {
            // A slot that Transform.Find did not locate stays null and is skipped in the one-slot
            // and three-slot cases.
            if (CoalBottlel11!= null)
            {
                if (CoalBottlel11.transform.childCount == 0)
                {
                    GameObject coal = Instantiate(Resources.Load("Prefab/Food/Coal", typeof(GameObject))) as GameObject;
                    // With worldPositionStays false, the coal keeps its prefab local position
                    // relative to the slot.
                    coal.transform.SetParent(CoalBottlel11, false);
                }
            }
        }
        if (bottleCount == 2)
        {
            // The two-slot case has no null check, so both CoalBottleL21 and CoalBottleL22 must
            // exist under a Coal2 machine.
            if (CoalBottlel22.transform.childCount== 0)
            {
                    GameObject coal = Instantiate(Resources.Load("Prefab/Food/Coal", typeof(GameObject))) as GameObject;
                    coal.transform.SetParent(CoalBottlel22, false);
            }
            if (CoalBottlel21.transform.childCount == 0)
            {
                GameObject coal = Instantiate(Resources.Load("Prefab/Food/Coal", typeof(GameObject))) as GameObject;
                coal.transform.SetParent(CoalBottlel21, false);
            }
        }
        if (bottleCount == 3)
        {
            if (CoalBottlel31 != null)
            {
                if ( CoalBottlel31.transform.childCount == 0)
                {
                    GameObject coal = Instantiate(Resources.Load("Prefab/Food/Coal", typeof(GameObject))) as GameObject;
                    coal.transform.SetParent(CoalBottlel31, false);
                }
            }
            if (CoalBottlel32 != null)
            {
                if (CoalBottlel32.transform.childCount == 0)
                {
                    GameObject coal = Instantiate(Resources.Load("Prefab/Food/Coal", typeof(GameObject))) as GameObject;
                    coal.transform.SetParent(CoalBottlel32, false);
                }
            }
            if (CoalBottlel33 != null)
            {
                if (CoalBottlel33.transform.childCount == 0)
                {
                    GameObject coal = Instantiate(Resources.Load("Prefab/Food/Coal", typeof(GameObject))) as GameObject;
                    coal.transform.SetParent(CoalBottlel33, false);
                }
            }
        }
    }
}
