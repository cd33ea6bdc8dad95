/*
 * Adds nothing to Top, so it runs Top's inherited Start when loaded.
 */
using UnityEngine;

public class DeskLockManager : Top {

}
