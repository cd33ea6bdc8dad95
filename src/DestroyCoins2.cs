/*
 * Every 10 seconds, with even odds, it moves one from the inherited customNumber to NpcNumber and
 * shows the new customNumber in the PeopleNumber text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DestroyCoins2 : MainManager2 {
	private Text people;
	// Use this for initialization
	void Start () {
		people = GameObject.Find ("PeopleNumber").GetComponentInChildren<Text> ();
		InvokeRepeating ("reduceCustorms", 10, 10);
	}
	private void reduceCustorms() {
		// Integer Range excludes its upper bound, so a is 0 or 1.
		int a = Random.Range (0, 2);
		if (a == 1 && customNumber >= 1) {

			customNumber -= 1;
			NpcNumber += 1;
			people.text = "" + customNumber;
		}

	}
}
