/*
 * Sends a leaving customer off screen. Parents named 1 or 2 move it to local x -1200 and all
 * others to 1234, over 3 seconds. It hides any LastImage child and is destroyed after 4 seconds.
 */
using UnityEngine;
using DG.Tweening;

public class NpcBack : MonoBehaviour {

    int ranMove;
    // Use this for initialization
    void Start()
    {
        ranMove = Random.Range(1, 3);

        Destroy(gameObject, 4);

        if (transform.parent.name == "1" || transform.parent.name == "2")
        {

            transform.DOLocalMove(new Vector3(-1200, 0, 0), 3);
        }
        else
        {

            transform.DOLocalMove(new Vector3(1234, 0, 0), 3);
        }

        if (transform.Find("LastImage") != null)
        {
            transform.Find("LastImage").gameObject.SetActive(false);
        }
    }
    

	
}
