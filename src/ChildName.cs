/*
 * Steps a tutorial on this object's children. It sets FingerClick.change to 2 when an "xa(Clone)"
 * child appears, then to 4 for "xad(Clone)", then to 5 once no children remain, and then
 * deactivates itself.
 */
using UnityEngine;

public class ChildName : MonoBehaviour {
	public GameObject finger;
	public GameObject coal;
	private int c=0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (c == 0 && transform.Find ("xa(Clone)") != null) {
			finger.GetComponent<FingerClick> ().change = 2;
			c++;
		}
		if (c == 1 && transform.Find ("xad(Clone)") != null) {
			finger.GetComponent<FingerClick> ().change = 4;
			c++;
		}
		// Counter c keeps the order, so the empty-children check runs only after both clone steps.
		if (c != 2) {
			return;
		}
		if (transform.childCount == 0) {
			finger.GetComponent<FingerClick> ().change = 5;
			this.gameObject.SetActive (false);
		}
	}
}
