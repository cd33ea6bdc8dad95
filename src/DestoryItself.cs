/*
 * Enables its audio when sound is on, eases upward toward 1.5 units above its start, and destroys
 * itself after one second.
 */
using UnityEngine;

public class DestoryItself : Top {
	private Vector3 endPos ;
	void Start () {
		if (SoundOpen) {
			GetComponent<AudioSource> ().enabled = true;
		}
		endPos = transform.position + new Vector3 (0, 1.5f, 0);
		Destroy (gameObject, 1f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = Vector3.Lerp(transform.position,endPos,Time.deltaTime);
	}
}
