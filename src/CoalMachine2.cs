/*
 * Sets up a machine with one, two or three bottle slots and keeps the tea in them running. The
 * slot count comes from the Image sprite name: "Coal1" gives one, "Coal2" gives two, and any other
 * name gives three. Start adds an AutoCoalManager to each slot child and records bottleCount. It
 * then starts a repeating coroutine that enables the MilkTeaManager on the "Tea(Clone)" child of
 * every slot.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CoalMachine2 : MonoBehaviour
{
    private Image thisImage;
    private Transform CoalBottlel11;
    private Transform CoalBottlel21;
    private Transform CoalBottlel22;
    private Transform CoalBottlel31;
    private Transform CoalBottlel32;
    private Transform CoalBottlel33;
    private int bottleCount;

    void Start()
    {
        thisImage = GetComponent<Image>();
        // The sprite name is read only here, so swapping the sprite later does not change
        // bottleCount or which slots get an AutoCoalManager.
        if (thisImage.sprite.name == "Coal1")
        {
            bottleCount = 1;
            CoalBottlel11 = transform.Find("CoalBottleL11");
            CoalBottlel11.gameObject.AddComponent<AutoCoalManager>();
        }
        else if (thisImage.sprite.name == "Coal2")
        {
            bottleCount = 2;
            CoalBottlel22 = transform.Find("CoalBottleL22");
            CoalBottlel22.gameObject.AddComponent<AutoCoalManager>();
            CoalBottlel21 = transform.Find("CoalBottleL21");
            CoalBottlel21.gameObject.AddComponent<AutoCoalManager>();
        }
        else
        {
            bottleCount = 3;
            CoalBottlel31 = transform.Find("CoalBottleL31");
            CoalBottlel31.gameObject.AddComponent<AutoCoalManager>();
            CoalBottlel32 = transform.Find("CoalBottleL32");
            CoalBottlel32.gameObject.AddComponent<AutoCoalManager>();
            CoalBottlel33 = transform.Find("CoalBottleL33");
            CoalBottlel33.gameObject.AddComponent<AutoCoalManager>();
        }
        // bottleCount is set above before the coroutine starts, because StartCoal uses it to pick
        // the slot paths.
        StartCoroutine(startTea());
    }

    /// <summary>
    /// Each path needs a "Tea(Clone)" child under its slot at the moment of the call; otherwise
    /// Find returns null before GetComponent.
    /// </summary>
    public void StartCoal()
    {
        if (bottleCount == 1)
        {
            transform.Find("CoalBottleL11/Tea(Clone)").GetComponent<MilkTeaManager>().enabled = true;
        }
        if (bottleCount == 2)
        {
            transform.Find("CoalBottleL21/Tea(Clone)").GetComponent<MilkTeaManager>().enabled = true;
            transform.Find("CoalBottleL22/Tea(Clone)").GetComponent<MilkTeaManager>().enabled = true;
        }
        if (bottleCount == 3)
        {
            transform.Find("CoalBottleL31/Tea(Clone)").GetComponent<MilkTeaManager>().enabled = true;
            transform.Find("CoalBottleL32/Tea(Clone)").GetComponent<MilkTeaManager>().enabled = true;
            transform.Find("CoalBottleL33/Tea(Clone)").GetComponent<MilkTeaManager>().enabled = true;
        }
    }

    /// <summary>
    /// Waits 0.2 s, enables the tea, waits 3 s, then starts a fresh copy of itself. Tea is enabled
    /// at 0.2 s, 3.4 s, 6.6 s and so on, until the object is disabled or destroyed.
    /// </summary>
    private IEnumerator startTea()
    {
        yield return new WaitForSeconds(0.2f);
        StartCoal();
        yield return new WaitForSeconds(3f);
        StartCoroutine(startTea());
    }
}
