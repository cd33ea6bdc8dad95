/*
 * Button handlers for a menu panel. Each handler except sign and Ani creates a click-sound object
 * that is destroyed after one second. click opens the developer page and click1 the store page.
 * sign moves signPanel to the world origin, and Ani toggles a rotation and a scale on the "Ani"
 * object.
 */
using UnityEngine;
using DG.Tweening;

public class pinglun : MonoBehaviour
{
    string storePage = "https://play.google.com/store/apps/details?id=com.bbq.restaurant.free";
 
    string developerPage = "https://play.google.com/store/apps/developer?id=dorteza";

    GameObject IosObj;
    public GameObject signPanel;
    private int clickTimes;
    private Transform ani;
    void Start()
    {
        IosObj=GameObject.FindGameObjectWithTag("IosStore");
        // Ani() depends on this lookup, so an object named "Ani" must exist when Start runs.
        ani = GameObject.Find("Ani").transform;
    }

public void click()
    {
        GameObject btnClickAui = Instantiate(Resources.Load("Audio/BtnClickAudio", typeof (GameObject))) as GameObject;

        Destroy(btnClickAui, 1f);


        Application.OpenURL(developerPage);
    }

    public void click1()


{
        GameObject btnClickAui = Instantiate(Resources.Load("Audio/BtnClickAudio", typeof(GameObject))) as GameObject;

        Destroy(btnClickAui, 1f);

        Application.OpenURL(storePage);
    }
    public void click2()
    {
        GameObject btnClickAui = Instantiate(Resources.Load("Audio/BtnClickAudio", typeof(GameObject))) as GameObject;

        Destroy(btnClickAui, 1f);

        
    }


    public void RemoveAd()
    {
        GameObject btnClickAui = Instantiate(Resources.Load("Audio/BtnClickAudio", typeof(GameObject))) as GameObject;

        Destroy(btnClickAui, 1f);
    }

    public void sign()
    {
        signPanel.transform.position = Vector3.zero;
    }

    public void Restore()
    {
        GameObject btnClickAui = Instantiate(Resources.Load("Audio/BtnClickAudio", typeof(GameObject))) as GameObject;

        Destroy(btnClickAui, 1f);
    }

    /// <summary>
    /// clickTimes alternates between 0 and 1. From 0, the button turns 180° on z and Ani shrinks to
    /// zero over 0.3 s. The next call turns the button back to 0° and restores Ani to full scale.
    /// </summary>
    public void Ani()
    {
        if (clickTimes ==1)
        {
            transform.DOLocalRotate(Vector3.zero, 0.3f);

            ani.transform.DOScale(Vector3.one, 0.3f);
            clickTimes =0;
        }
        else
        {
            transform.DOLocalRotate(new Vector3(0, 0, 180), 0.3f);

            ani.transform.DOScale(Vector3.zero, 0.3f);
            clickTimes =1;
        }
    }
}
