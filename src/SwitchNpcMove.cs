/*
 * Enables NpcMove2 when the current MadLevel group is named "2", otherwise NpcMove.
 */
using UnityEngine;
using MadLevelManager;

public class SwitchNpcMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (MadLevel.currentGroupName == "2") {
			GetComponent<NpcMove2> ().enabled = true;
		} else {
			GetComponent<NpcMove> ().enabled = true;
		}
	}
}
