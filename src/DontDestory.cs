/*
 * Keeps this object alive across scene loads once it starts.
 */
using UnityEngine;

public class DontDestory : MonoBehaviour {
	void Start () {
		DontDestroyOnLoad (this.gameObject);
	}
}
