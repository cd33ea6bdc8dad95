/*
 * Swaps between an Open and a Close child object: a 2D collider entering the trigger shows Open,
 * one leaving shows Close, and other scripts can call Open or Close directly.
 */
using UnityEngine;

public class OpenBakeDoor : MonoBehaviour {

    Transform open;
    Transform close;
	void Start () {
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

    /// <summary>
    /// Same swap as the trigger handlers, used by PiazzaCook to open the oven door.
    /// </summary>
    public  void  Open(){

        open.gameObject.SetActive(true);
        close.gameObject.SetActive(false);
        }
    public void Close() {
        open.gameObject.SetActive(false);
        close.gameObject.SetActive(true);
    }
}
