using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Drag handler on a plate slot (and on a pizza). The slot follows the pointer; released over a pot
/// it cooks the plate it holds, then it eases back to where it started.
/// </summary>
public class DragToBake : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler, IEndDragHandler
{
    public bool canAdd = true;
    private bool back;
    private Vector3 startPos;
    private Vector3 uguiPos;
    private DragPlateToPot plate;

    void Start()
    {
        startPos = transform.position;
    }

    void FixedUpdate()
    {
        if (back)
        {
            transform.position = Vector3.Lerp(transform.position, startPos, Time.deltaTime * 10f);
        }
    }

    /// <summary>
    /// Takes the plate just put in this slot.
    /// </summary>
    public void startdata()
    {
        plate = GetComponentInChildren<DragPlateToPot>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
        back = false;
        canAdd = false;
        RectTransformUtility.ScreenPointToWorldPointInRectangle(GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out uguiPos);
        transform.position = uguiPos;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        canAdd = true;
        // The plate keeps the last pot it touched.
        if (plate != null && plate.otherObj != null)
        {
            plate.doCook();
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        back = true;
    }
}
