/*
 * Moves this object from start to end over and over. Each coroutine pass tweens toward end, waits
 * the tween's two seconds, snaps back to start and starts itself again.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class FingerMove : MonoBehaviour {
	public GameObject start;
	public GameObject end;
	private Vector3 move;
	private int m;
	// Use this for initialization
	void Start () {
		StartCoroutine (doMove ());

		transform.position = start.transform.position;
	}
	IEnumerator doMove() {
		transform.DOMove (end.transform.position, 2f);
		yield return new WaitForSeconds (2f);
		transform.position = start.transform.position;
		StartCoroutine (doMove ());
	}
}
