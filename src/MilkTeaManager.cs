using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Timed drink. It cannot be clicked or dragged while cooking. After 7 seconds it becomes tea that
/// can be dragged to a customer or clicked into the trash.
/// </summary>
public class MilkTeaManager : Top {
	private MilkTeaDrag drag;
	private Image img;
	private float time;
	private Transform ani ;
	private GameObject cookOkAui;
	private bool canClick;
	private Vector3 startPos;
	public bool HasClick;
	void Start () {
		img = GetComponent<Image> ();
		img.raycastTarget = false;
		drag = GetComponent<MilkTeaDrag> ();
		drag.enabled = false;
		ani = transform.Find ("ani");
		ani.gameObject.SetActive (true);
		startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		if (!SoundOpen) {
			GetComponent<AudioSource> ().enabled = false;
		} else if (drag.enabled == false) {
			GetComponent<AudioSource> ().enabled = true;
		}
		// Checking drag.enabled makes the switch happen only once, inside the 7 to 25 second
		// window.
		if (time >= 7  && time <= 25 && drag.enabled == false) {
			img.raycastTarget = true;
			ani.gameObject.SetActive (false);
			GetComponent<AudioSource> ().enabled = false;
			drag.enabled = true;
			canClick = true;
			if (SoundOpen) {
				// Plays the done sound only when sound is on.
				cookOkAui = Instantiate (Resources.Load ("Audio/CookOkAni", typeof(GameObject))) as GameObject;
			}
			img.sprite = Resources.Load ("Food/Tea", typeof(Sprite)) as Sprite;
		}
	}
	public void ClickBad() {
		if (!canClick) {
			return;
		}
		GameObject trash = GameObject.Find ("TrashPosition");
		transform.DOMove (trash.transform.position, 0.6f);
		StartCoroutine (Des ());
	}
	/// <summary>
	/// Waits out the 0.6-second move to the trash before flagging MainManager2 and destroying
	/// itself. The flag is set when the item arrives.
	/// </summary>
	IEnumerator Des() {
		MainManager2 m2 = GameObject.Find ("GameManager").GetComponent<MainManager2> ();
		yield return new WaitForSeconds (0.6f);
		m2.OutTheTrash = true;
		Destroy (gameObject);
	}
}
