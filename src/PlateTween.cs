/*
 * Sets a fixed private start position when the object starts.
 */
using UnityEngine;
using Spine.Unity;
using DG.Tweening;

public class PlateTween : MonoBehaviour {
	private Vector3 startPos;
	// Use this for initialization
	void Start () {
		startPos = new Vector3 (0.1f,-2.3f,90f);
	}
}
