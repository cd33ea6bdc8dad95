/*
 * Forwards a click to the CoalMachine2 on the same object by calling its StartCoal.
 */
using UnityEngine;

public class CoalMachineClick : MonoBehaviour {
    CoalMachine2 coalMachine2;
	// Use this for initialization
	void Start () {
        coalMachine2 = GetComponent<CoalMachine2>();
	}
   public void Click()
    {
        coalMachine2.StartCoal();
    }
}
