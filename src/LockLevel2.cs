/*
 * Holds a private argumentNum field and an empty Start method.
 */
using UnityEngine;

public class LockLevel2 : MonoBehaviour
{
    private int argumentNum;
    void Start()
    {
    }
}
