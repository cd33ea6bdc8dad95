/*
 * Runs an in-level popup panel linked to the UpPanelManager animation under MainManager. On Start,
 * if MadLevel.arguments is anything but "1", it turns that animation on and destroys this object's
 * parent. Otherwise the animation stays off while the panel shows. The click handler plays a
 * button sound, turns the animation back on and acts on the button's name.
 */
using UnityEngine;
using DG.Tweening;

public class TEST : MonoBehaviour {
	public GameObject bake;
	private DOTweenAnimation upPanelAni;
	private MenuBtn8 mb;
	// Use this for initialization
	void Start () {
		upPanelAni = GameObject.Find ("MainManager").transform.Find ("UpPanelManager").GetComponentInChildren<DOTweenAnimation> ();
		mb = GameObject.Find ("MainManager").transform.Find ("UpPanelManager").GetComponentInChildren<MenuBtn8> ();
		if (MadLevelManager.MadLevel.arguments != "1") {
			upPanelAni.enabled = true;
			Destroy (transform.parent.gameObject);
		} else {
			upPanelAni.enabled = false;
		}
	}
	public void click() {
		GameObject aui = Instantiate (Resources.Load("Audio/BtnClickAudio", typeof(GameObject))) as GameObject;
		Destroy (aui, 1f);
		upPanelAni.enabled = true;
		// Button1 opens its Test child, Close removes the parent, and Button removes the
		// grandparent.
		if (name == "Button1") {
			transform.Find ("Test").gameObject.SetActive (true);
		} else if (name == "Close") {
			Destroy (transform.parent.gameObject);
		} else if (name == "Button") {
			Destroy (transform.parent.parent.gameObject);
		}
	}
	public void CloseUpPanel() {
		Destroy (transform.parent.gameObject);
	}
}
