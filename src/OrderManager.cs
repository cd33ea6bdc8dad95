/*
 * Builds a random hotpot order on this order card at Start. The level number decides how many
 * ingredient kinds can appear, whether an oil dish or ice extra is possible and how many items the
 * order has. Each item's kind index picks a Hotpot/index sprite for the next IngredientsPos slot
 * and adds that kind's price. The indices are then bubble-sorted and joined into this object's
 * name, so orders with the same kinds share a name. The total price goes to coinObj on the
 * GetFood2 two levels up.
 */
using UnityEngine;
using UnityEngine.UI;

public class OrderManager : MonoBehaviour
{
    /// <summary>
    /// path[i] holds the Resources path Hotpot/i for each kind index below Ingredients.
    /// </summary>
    string[] path;
    /// <summary>
    /// Number of items in the order; it is also the length of nameSort and the count of
    /// IngredientsPos slots filled from index 0.
    /// </summary>
    int orderTypeNumber;
    int orderType;
    /// <summary>
    /// Number of ingredient kinds available at this level; drawn kind indices run from 0 to
    /// Ingredients - 1.
    /// </summary>
    int Ingredients;
    /// <summary>
    /// Slots 0 to orderTypeNumber - 1 hold ingredients, slot 6 holds the oil dish and slot 7 holds
    /// ice. With at most 6 items, ingredients use slots 0 to 5 and never overlap the extras.
    /// </summary>
    public GameObject[] IngredientsPos; 
    int[] nameSort;
    int price = 0;
    string orderName = "";
    /// <summary>
    /// canIce and canOilDish are set only in the random branch; on level 1 they stay false, so no
    /// extras appear there.
    /// </summary>
    bool canIce;
    bool canOilDish;
    // Use this for initialization
    void Start()
    {
      // value is NowLevel plus one; a stored 0, or a missing key read as the default 0, gives
      // level 1.
      int value= PlayerPrefs.GetInt("NowLevel")+1;
        if (value == 1)
        {
            // Level 1 always gets the same four items, two of kind 0 and two of kind 1, giving the
            // name 0011 and a price of 5 + 5 + 5 + 5 = 20.
            orderTypeNumber = 4;
            nameSort = new int[orderTypeNumber];
            Ingredients = 2;
            path = new string[Ingredients];
            for (int i = 0; i < path.Length; i++)
            {
                path[i] = "Hotpot/" + i;
            }
            for (int j = 0; j < orderTypeNumber; j++)
            {
                int k = 0;
                if (j < 2)
                {
                    k = 0;
                }
                else
                {
                    k = 1;
                }
                switch (k)
                {

                    case 0:
                        price += 5;
                        break;

                    case 1:
                        price += 5;
                        break;

                    case 2:
                        price += 2;
                        break;

                    case 3:
                        price += 15;
                        break;


                    case 4:
                        price += 7;
                        break;

                    case 5:
                        price += 10;
                        break;

                    case 6:
                        price += 10;
                        break;

                    case 7:
                        price += 20;
                        break;

                    case 8:
                        price += 5;
                        break;

                    case 9:
                        price += 15;
                        break;

                    case 10:
                        price += 25;
                        break;
                }
                nameSort[j] = k;
                IngredientsPos[j].GetComponent<Image>().sprite = Resources.Load(path[k], typeof(Sprite)) as Sprite;
            }
            // An ascending bubble sort makes the name depend only on which kinds were chosen, not
            // on the order they were drawn in.
            for (int i = 0; i < nameSort.Length - 1; ++i)
            {
                for (int j2 = 0; j2 < nameSort.Length - i - 1; ++j2)
                {
                    if (nameSort[j2] > nameSort[j2 + 1])
                    {
                        int temp = nameSort[j2];
                        nameSort[j2] = nameSort[j2 + 1];
                        nameSort[j2 + 1] = temp;
                    }
                }
            }
            for (int l = 0; l < nameSort.Length; l++)
            {
                print(nameSort[l]);
                orderName = orderName + nameSort[l];
            }
            name = orderName;
            if (canOilDish)
            {
                // Integer Random.Range excludes its maximum, so each extra is a 0 or 1 coin flip.
                int a = UnityEngine.Random.Range(0, 2);
                if (a == 1)
                {
                    IngredientsPos[6].GetComponent<Image>().sprite = Resources.Load("Hotpot/OilDish", typeof(Sprite)) as Sprite;
                    IngredientsPos[6].name = "OilDish";
                    // The extra's slot is moved to this object's parent and keeps its world
                    // position.
                    IngredientsPos[6].transform.SetParent(transform.parent, true);
                    price += 2;
                }
            }
            if (canIce)
            {
                int b = UnityEngine.Random.Range(0, 2);
                if (b == 1)
                {
                    IngredientsPos[7].GetComponent<Image>().sprite = Resources.Load("Hotpot/Ice", typeof(Sprite)) as Sprite;
                    IngredientsPos[7].name = "Ice";
                    IngredientsPos[7].transform.SetParent(transform.parent, true);
                    price += 5;
                }
            }
            print(price);
            // This object's parent's parent must carry GetFood2.
            transform.parent.parent.GetComponent<GetFood2>().coinObj = price;
        }
        else
        {
            // Range(2, 7) excludes 7, so an order has 2 to 6 items.
            orderTypeNumber = UnityEngine.Random.Range(2, 7);
            nameSort = new int[orderTypeNumber];
            // The thresholds are checked in rising order and later ones overwrite Ingredients. For
            // example, level 12 passes 0, 2, 5, 7 and 10, so it draws from 6 kinds and can add an
            // oil dish; levels 2 to 4 draw from 2 kinds. The value >= 0 check always holds here.
            if (value >= 0)
            {
                Ingredients = 2;
            }
            if (value >= 2)
            {
                canOilDish = true;
            }
            if (value >= 5)
            {
                Ingredients = 4;
            }
            if (value >= 7)
            {
                Ingredients = 5;
            }
            if (value >= 10)
            {
                Ingredients = 6;
            }
            if (value >= 15)
            {
                canIce = true;
                Ingredients = 7;
            }
            if (value >= 20)
            {
                Ingredients = 8;
            }
            if (value >= 25)
            {
                Ingredients = 9;
            }
            path = new string[Ingredients];
            for (int i = 0; i < path.Length; i++)
            {
                path[i] = "Hotpot/" + i;
                print(path[i]);
            }
            for (int j = 0; j < orderTypeNumber; j++)
            {
                // Kinds are drawn independently, so repeats are allowed. Ingredients is at most 9,
                // so k lies in 0 to 8. For example, kinds 3, 0, 3 add 15 + 5 + 15 = 35 and, once
                // sorted, name the order 033.
                int k = UnityEngine.Random.Range(0, Ingredients);
                switch (k)
                {

                    case 0:
                        price += 5;
                        break;

                    case 1:
                        price += 5;
                        break;

                    case 2:
                        price += 2;
                        break;

                    case 3:
                        price += 15;
                        break;


                    case 4:
                        price += 7;
                        break;

                    case 5:
                        price += 10;
                        break;

                    case 6:
                        price += 10;
                        break;

                    case 7:
                        price += 20;
                        break;

                    case 8:
                        price += 5;
                        break;

                    case 9:
                        price += 15;
                        break;

                    case 10:
                        price += 25;
                        break;
                }
                nameSort[j] = k;
                // path[k] is in range because k is below Ingredients, which is path.Length.
                IngredientsPos[j].GetComponent<Image>().sprite = Resources.Load(path[k], typeof(Sprite)) as Sprite;
            }
            for (int i = 0; i < nameSort.Length - 1; ++i)
            {
                for (int j2 = 0; j2 < nameSort.Length - i - 1; ++j2)
                {
                    if (nameSort[j2] > nameSort[j2 + 1])
                    {
                        int temp = nameSort[j2];
                        nameSort[j2] = nameSort[j2 + 1];
                        nameSort[j2 + 1] = temp;
                    }
                }
            }
            for (int l = 0; l < nameSort.Length; l++)
            {
                print(nameSort[l]);
                // Indices are joined with no separator; each index is a single digit because k
                // never exceeds 8.
                orderName = orderName + nameSort[l];
            }
            name = orderName;
            if (canOilDish)
            {
                int a = UnityEngine.Random.Range(0, 2);
                if (a == 1)
                {
                    IngredientsPos[6].GetComponent<Image>().sprite = Resources.Load("Hotpot/OilDish", typeof(Sprite)) as Sprite;
                    IngredientsPos[6].name = "OilDish";
                    IngredientsPos[6].transform.SetParent(transform.parent, true);
                    price += 2;
                }
            }
            if (canIce)
            {
                int b = UnityEngine.Random.Range(0, 2);
                if (b == 1)
                {
                    IngredientsPos[7].GetComponent<Image>().sprite = Resources.Load("Hotpot/Ice", typeof(Sprite)) as Sprite;
                    IngredientsPos[7].name = "Ice";
                    IngredientsPos[7].transform.SetParent(transform.parent, true);
                    // Extras add 2 for the oil dish and 5 for ice on top of the items, so the
                    // order above could total 35 + 2 + 5 = 42.
                    price += 5;
                }
            }
            print(price);
            transform.parent.parent.GetComponent<GetFood2>().coinObj = price;
        }
    }
}
