/*
 * Shows the saved PlayTimes count in this Text, or 0 if none is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayPlayTime : MonoBehaviour {
	// Use this for initialization
	void Start () {
		int time = PlayerPrefs.GetInt ("PlayTimes", 0);
		GetComponent<Text> ().text = "" + time;
	}
}
