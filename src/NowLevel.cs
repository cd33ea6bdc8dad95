/*
 * Stores the clicked button's label number, zero-based, in Top.NowLevel and PlayerPrefs, then
 * loads level "0".
 */
using UnityEngine;
using DG.Tweening;

public class NowLevel : Top
{
    public void LevelClick()
    {
        int level =  int.Parse(transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text);
        print(""+level);
        // A label of 3 becomes index 2.
        Top.NowLevel = level - 1;
        PlayerPrefs.SetInt("NowLevel", Top.NowLevel);
        MadLevelManager.MadLevel.LoadLevelByName("0");
    }
}
