/*
 * Gives a MadSprite hover scaling and a tap action, both chosen by the object's name. "next"
 * scales between 1 and 1.1 and loads the next level in the group if there is one. Any other name
 * scales between 0.8 and 0.9, resets the level profile and reloads the current level.
 */
using UnityEngine;
using MadLevelManager;
using MadLevelManager.Actions;

namespace MadLevelManager {
public class nextTest : MonoBehaviour {
	// Use this for initialization
	void Start () {
		MadSprite sprite = GetComponent<MadSprite> ();
		if (name == "next") {
			if (sprite != null) {
				sprite.onMouseEnter += s => {
					sprite.AnimScaleTo (Vector3.one*1.1f, 1, MadiTween.EaseType.easeOutElastic);
				};
				sprite.onMouseExit += s => {
					sprite.AnimScaleTo (Vector3.one, 1, MadiTween.EaseType.easeOutElastic);
				};
				// The chained assignment sets onTap to the handler and also adds that same handler
				// to onMouseDown.
				sprite.onMouseDown += sprite.onTap = s => {
					if (MadLevel.HasNextInGroup (MadLevel.Type.Level)) {
						MadLevel.LoadNextInGroup (MadLevel.Type.Level);
					}
				};
			}
		} else {
			if (sprite != null) {
				sprite.onMouseEnter += s => {
					sprite.AnimScaleTo (Vector3.one*0.9f, 1, MadiTween.EaseType.easeOutElastic);
				};
				sprite.onMouseExit += s => {
					sprite.AnimScaleTo (Vector3.one*0.8f, 1, MadiTween.EaseType.easeOutElastic);
				};
				sprite.onMouseDown += sprite.onTap = s => {
					MadLevelProfile.Reset ();
					MadLevel.ReloadCurrent ();
				};
			}
		}
	}
}
}
