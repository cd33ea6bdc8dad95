/*
 * Deactivates its GameObject 0.3 seconds after running; hasDo stops Update from starting more
 * coroutines during the wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SetFalse : MonoBehaviour
{
	bool hasDo = false;
	void Update ()
	{
		if(hasDo)
		{
			return;
		}

		StartCoroutine(setFalse());
	}

	IEnumerator setFalse()
	{
		hasDo = true;
		yield return new WaitForSeconds(0.3f);
		this.gameObject.SetActive(false);
		hasDo = false;
	}
}
