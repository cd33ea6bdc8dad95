using UnityEngine;
using UnityEngine.UI;

public class PlayAni : MonoBehaviour {
	private RectTransform img;
	private Vector3 minimg = Vector3.one;
	private Vector3 maximg = new Vector3 (1.7f,1.7f,1f);
	private bool shrinking;
	// Use this for initialization
	void Start () {
		img = GetComponent<RectTransform> ();
		img.localScale = minimg;
	}
	
	// Update is called once per frame
	void Update () {
		// Lerp never reaches 1 or 1.7, so the direction flips at 1.1 and 1.63. It starts out
		// growing.
		if (img.localScale.x < 1.1 && shrinking) {
			shrinking = false;
		}else if (img.localScale.x > 1.63 && !shrinking) {
			shrinking = true;
		}
		if (shrinking) {

			img.localScale = Vector3.Lerp (img.localScale,minimg, Time.deltaTime * 2);
		} else {
			img.localScale = Vector3.Lerp (img.localScale,maximg, Time.deltaTime * 2);
		}
	}
}
