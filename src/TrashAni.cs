/*
 * Shows the Open child while a 2D collider enters this trigger and the Close child when one
 * leaves, with both children looked up once in Start.
 */
using UnityEngine;

public class TrashAni : MonoBehaviour
{
 

    Transform open;
    Transform close;
    void Start()
    {
        open = transform.Find("Open");
        close = transform.Find("Close");

    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        open.gameObject.SetActive(true);
        close.gameObject.SetActive(false);
    }


    private void OnTriggerExit2D(Collider2D other)
    {
        open.gameObject.SetActive(false);
        close.gameObject.SetActive(true);
    }
}
