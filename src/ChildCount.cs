using UnityEngine;

public class ChildCount : MonoBehaviour {
	public GameObject finger;
	private int i;
	private bool ok;
	// Use this for initialization
	void Start () {
		if (transform.name == "Order") {
			ok = true;
		} else {
			ok = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Fires once: when this object has no children left, the hint moves to step 6.
		if (i != 0) {
			return;
		}
		if (transform.childCount == 0) {
			finger.GetComponent<FingerClick> ().change = 6;
			i = 1;
		}
	}
}
