using UnityEngine;
using DG.Tweening;

public class DisplayAddCoins : MonoBehaviour {
	private Vector3 endPos;
	// Use this for initialization
	void Start () {
		
		endPos = new Vector3 (-0.3f,4.5f,90f);
		// Starts 2 units lower, then rises to the target in one second.
		transform.position -= new Vector3(0,2f,0);
		Tweener t = transform.DOMove (endPos, 1f);
		t.SetEase (Ease.InOutBack);
	}
	
	// Update is called once per frame
	void Update () {
		// Removed once it passes y 4.3, before it reaches the 4.5 target.
		if (transform.position.y > 4.3f) {
			Destroy (this.gameObject);
		}
	}
}
