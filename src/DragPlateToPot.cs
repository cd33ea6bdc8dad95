/*
 * Cooks a plate's ingredients in a pot or throws the plate away. Trigger contacts store the Pot
 * collider in otherObj or set throwTrash at TrashPosition, and leaving any trigger clears
 * throwTrash. FixedUpdate discards the plate through MainManager2.TrashManager once throwTrash is
 * set and the parent DragToBake's canAdd is true. doCook tilts and squashes the plate and moves
 * each child's first item into empty slots of the first child of the pot's parent. It then starts
 * the pot's FoodCook and destroys the plate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using DG.Tweening;

/*
 * 菜在鍋里烹飪
 * */
public class DragPlateToPot : Top, IPointerDownHandler, IDragHandler, IPointerUpHandler, IEndDragHandler, IPointerEnterHandler, IPointerExitHandler
{

    RectTransform imgRect;
    Vector3 uguiPos;
    public bool canAdd;
    public bool back;
    MainManager2 m2;
    NpcWaitAndOrder nwao1;
    public GameObject otherObj;
    Vector3 startPos = Vector3.zero;
    public bool throwTrash;
    private GameObject putToPlateAudio;
    private bool dragRight;
    private DragToBake dragToBake;

    void Start()
    {
      imgRect = GetComponent<RectTransform>();
      startPos = transform.localPosition;
      m2 = GameObject.Find("GameManager").GetComponent<MainManager2>();
      // The parent must carry DragToBake, because FixedUpdate reads its canAdd on every physics
      // step.
      dragToBake = transform.parent.gameObject.GetComponent<DragToBake>();
    }

    void FixedUpdate()
    {
        if (throwTrash && dragToBake.canAdd)
        {
            Destroy(gameObject);
            m2.TrashManager();
            throwTrash = false;
        }
    }

 

    public void doCook()
    {
        transform.DOLocalRotate(new Vector3(0, 0, -60), 0.3f);
        transform.DOScale(new Vector3(1, 0.8f, 1), 0.3f);
        StartCoroutine(Cook());
    }

    IEnumerator Cook()
    {
        
        // The dish is the first child of the pot's parent, so otherObj must already hold the Pot
        // collider when doCook runs.
        Transform foodDish = otherObj.transform.parent.GetChild(0);
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < transform.childCount; i++)
        {
            // Each child drifts 10 units up and right while shrinking to 0.3 over 0.5 seconds, the
            // same length as the wait after the loop.
            transform.GetChild(i).DOLocalMove(transform.GetChild(i).localPosition+ new Vector3(10, 10, 0), 0.5f);
            transform.GetChild(i).DOScale(new Vector3(0.3f, 0.3f, 0.3f), 0.5f);
        }
        yield return new WaitForSeconds(0.5f);
        // Each ingredient's first child is moved into the first empty dish slot at zero offset and
        // full scale, given BakeAndChangeRotation, and hidden.
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).childCount != 0)
            {
                Transform c = transform.GetChild(i).GetChild(0);
                for (int j = 0; j < foodDish.childCount; j++)
                {
                    if (foodDish.GetChild(j).childCount == 0)
                    {
                        c.SetParent(foodDish.GetChild(j), false);
                        c.transform.localPosition = Vector3.zero;
                        c.transform.localScale = Vector3.one;
                        c.gameObject.AddComponent<BakeAndChangeRotation>();
                        c.gameObject.SetActive(false);
                        break;
                    }
                }
            }
        }
        // FingerClick.wait is called only when the stored NowLevel is 0, that is, when value is 1.
        int value = PlayerPrefs.GetInt("NowLevel") + 1;
        if (value == 1)
        {
            FingerClick fc = GameObject.Find("Finger").GetComponent<FingerClick>();
            fc.wait();
        }
        otherObj.gameObject.GetComponent<FoodCook>().cook();
        // Destroying the plate leaves cooking to the coroutine on the pot's FoodCook.
        Destroy(gameObject);
        
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        print(coll.name);
        if (coll.name.Equals("Pot"))
        {
            otherObj = coll.gameObject;
        }
        else if (coll.name.Equals("TrashPosition"))
        {
            throwTrash = true;
        }
    }

    private void OnTriggerExit2D(Collider2D coll)
    {
        throwTrash = false;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        
    }

    public void OnPointerDown(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
    }

    public void OnPointerExit(PointerEventData eventData)
    {
    }
}
