/*
 * Tutorial hint pointer for the first level only. Other scripts write the public change field, and
 * UI events call the click methods. Those methods swap the child hints Finger1, Finger2 and
 * Finger3 in turn and show the fly, Wait, fly2 and Fly1 children. Two coroutines hide fly after 4
 * seconds and Wait after 6, and the second one then shows fly2.
 */
using UnityEngine;
using System.Collections;

public class FingerClick : MonoBehaviour {
	public GameObject end1;
	public int change;
	public GameObject ice11;
	private int doTimes;
	// Use this for initialization
	void Start () {
		// A missing NowLevel key reads as 0, giving index 1, so the pointer stays on a fresh save.
		int NowLevelIndex = PlayerPrefs.GetInt ("NowLevel") + 1;
		if (NowLevelIndex != 1) {
			Destroy (gameObject);
		}
	}
	public void clickIce() {
		transform.Find ("Finger1").gameObject.SetActive (false);
		transform.Find ("Finger2").gameObject.SetActive (true);
	}
	public void clickIceAdd1() {
		transform.Find ("Finger2").gameObject.SetActive (false);
		transform.Find ("Finger3").gameObject.SetActive (true);
	}
	public void clickBake() {
		transform.Find ("fly").gameObject.SetActive (true);
		transform.Find ("Finger3").gameObject.SetActive (false);
		StartCoroutine (des());
	}
	public void wait() {
		transform.Find ("Wait").gameObject.SetActive (true);
		StartCoroutine (waitAni ());
	}
	IEnumerator waitAni() {
		yield return new WaitForSeconds (6f);
		transform.Find ("Wait").gameObject.SetActive (false);
		coldTea ();
	}
	IEnumerator des() {
		yield return new WaitForSeconds (4f);
		transform.Find ("fly").gameObject.SetActive (false);
	}
	public void coldTea() {
		transform.Find ("fly2").gameObject.SetActive (true);
	}

	public void Tea() {
		transform.Find ("Fly1").gameObject.SetActive (true);
	}
}
