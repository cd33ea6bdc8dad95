/*
 * Plays its AudioSource only when sound is on, and destroys the object after 1.6 seconds.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class MoreMoney : Top
{

    Image img;
    Transform levelUp;

    float time;
    // Use this for initialization
    void Start()
    {

        if (SoundOpen) {
            GetComponent<AudioSource>().enabled = true;
        }
        Destroy(gameObject, 1.6f);
    }


}
