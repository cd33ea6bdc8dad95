using UnityEngine;

/// <summary>
/// A cooked ingredient turns to a random angle when it is shown.
/// </summary>
public class BakeAndChangeRotation : MonoBehaviour
{
    void Start()
    {
        transform.localEulerAngles = new Vector3(0, 0, Random.Range(0, 360));
    }
}
