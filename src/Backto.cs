/*
 * Button handler that loads the level named "LevelSelect" through MadLevel.
 */
using UnityEngine;
using MadLevelManager;

public class Backto : MonoBehaviour {
	public void Click() {
		MadLevel.LoadLevelByName ("LevelSelect");
	}
}
