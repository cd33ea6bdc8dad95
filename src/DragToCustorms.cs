using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Drags a finished food to a customer. Dropped on a customer whose order holds a part named as
/// this food, that part and the food are removed (GetFood2 then pays); otherwise the food eases
/// back to its place.
/// </summary>
public class DragToCustorms : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler, IEndDragHandler
{
    private bool back;
    private bool hasStart;
    private Vector3 startPos;
    private Vector3 uguiPos;
    private GameObject custorm;

    void FixedUpdate()
    {
        if (back)
        {
            transform.position = Vector3.Lerp(transform.position, startPos, Time.deltaTime * 10f);
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.GetComponent<NpcWaitAndOrder>() != null)
        {
            custorm = coll.gameObject;
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject == custorm)
        {
            custorm = null;
        }
    }

    /// <summary>
    /// A dish is named by the ingredients in its slots, sorted and joined as OrderManager names an
    /// order ("0011"); anything else by its own name without "(Clone)".
    /// </summary>
    public string FoodName()
    {
        List<string> parts = new List<string>();
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).childCount != 0)
            {
                parts.Add(transform.GetChild(i).GetChild(0).name);
            }
        }
        if (parts.Count == 0)
        {
            return name.Replace("(Clone)", "");
        }
        parts.Sort(System.StringComparer.Ordinal);
        return string.Concat(parts);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // The first drag fixes the place the food goes back to.
        if (!hasStart)
        {
            startPos = transform.position;
            hasStart = true;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        back = false;
        RectTransformUtility.ScreenPointToWorldPointInRectangle(GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out uguiPos);
        transform.position = uguiPos;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (custorm == null || custorm.transform.Find("LastImage").childCount == 0)
        {
            return;
        }
        Transform order = custorm.transform.Find("LastImage").GetChild(0).Find("Order");
        Transform part = order == null ? null : order.Find(FoodName());
        if (part != null)
        {
            Destroy(part.gameObject);
            Destroy(gameObject);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        back = true;
    }
}
