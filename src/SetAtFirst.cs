using UnityEngine;

/// <summary>
/// Moves this object to the start of its parent's children so it renders behind its siblings.
/// </summary>
public class SetAtFirst : MonoBehaviour {

	// Use this for initialization
	void Start () {
        transform.SetAsFirstSibling();
	}
}
