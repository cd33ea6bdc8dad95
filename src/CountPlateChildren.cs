using UnityEngine;

/// <summary>
/// Counts the items put on a plate.
/// </summary>
public class CountPlateChildren : MonoBehaviour
{
    public int hasClickCount;
}
