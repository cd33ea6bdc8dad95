/*
 * Unlocks menu items at start from the numeric level argument: each item whose threshold the
 * number reaches loses its Lock child and gains a Button, and only after all of these checks is
 * MenuBtn8 enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockLevel : MonoBehaviour
{

    int argumentNum;
    void Start()
    {
        // int.Parse throws if the argument is not integer text, which stops the unlocking and
        // leaves MenuBtn8 disabled.
        argumentNum = int.Parse(MadLevelManager.MadLevel.arguments);
        if (argumentNum >= 4)
        {
            Transform gray = transform.Find("SweetPot");
            Destroy(gray.Find("Lock").gameObject);
            gray.gameObject.AddComponent<Button>();

            Transform gray2 = transform.Find("TableLock");
            Destroy(gray2.Find("Lock").gameObject);
            gray2.gameObject.AddComponent<Button>();
        }
        // Thresholds are cumulative, not exclusive: an argument of 11 passes the checks for 4, 6
        // and 11, unlocking four items.
        if (argumentNum >= 6)
        {
            Transform gray = transform.Find("WarmingPot");
            Destroy(gray.Find("Lock").gameObject);
            gray.gameObject.AddComponent<Button>();
        }
        if (argumentNum >= 11)
        {
            Transform gray = transform.Find("BunPos");
            Destroy(gray.Find("Lock").gameObject);
            gray.gameObject.AddComponent<Button>();
        }
        if (argumentNum >= 19)
        {
            Transform gray = transform.Find("ChipDisc");
            Destroy(gray.Find("Lock").gameObject);
            gray.gameObject.AddComponent<Button>();
        }
        // MenuBtn8 is enabled only after unlocking, so it sees the final buttons.
        GetComponent<MenuBtn8>().enabled = true;
    }

}
