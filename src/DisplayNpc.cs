using UnityEngine;
using DG.Tweening;

/// <summary>
/// A collected coin shrinks away within the 0.6 s before it is destroyed.
/// </summary>
public class DisplayNpc : MonoBehaviour
{
    public void Hide()
    {
        transform.DOScale(Vector3.zero, 0.5f);
    }
}
