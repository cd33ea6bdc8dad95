/*
 * Tweens this object to a 30 degree Z rotation over one second.
 */
using UnityEngine;
using DG.Tweening;

public class DoRotation : MonoBehaviour {
	void Start () {
		transform.DORotate (new Vector3 (0, 0, 30),1f);
	}
}
