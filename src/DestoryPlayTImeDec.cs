using UnityEngine;

public class DestoryPlayTImeDec : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes this object 1.3 seconds after it appears.
		Destroy (gameObject, 1.3f);
	}
}
