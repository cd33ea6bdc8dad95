using UnityEngine;
using static Build;

/// <summary>The customer prefab both kitchens use, and the order prefabs it shows.</summary>
public static class Customers
{
    /// <summary>
    /// A customer: SwitchNpcMove enables NpcMove (classic, orders from classicOrders) or NpcMove2
    /// (hotpot, a dish or a tea order), with "LastImage" for the order and "TimeManager/TimeDecrese".
    /// </summary>
    public static GameObject Customer(GameObject[] classicOrders)
    {
        var dish = Engine.Prefab(DishOrder);
        var tea = Engine.Prefab(TeaOrder);
        return Engine.Prefab(() =>
        {
            var npc = Picture("Npc", null, 0, 0, "Npc");
            Collider(npc);
            Add<Animator>(npc, false);
            Add<SwitchNpcMove>(npc);
            Add<NpcMove>(npc, false).Order2 = classicOrders;
            Add<NpcMove2>(npc, false).Order2 = new[] { dish, tea };
            Add<UnityEngine.UI.Image>(Obj("LastImage", npc, 0, 120)).enabled = false;
            Picture("TimeDecrese", Obj("TimeManager", npc, 0, 80));
            return npc;
        });
    }

    /// <summary>A dish order: GetFood2, "Order" holding the OrderManager dish and its eight slots.</summary>
    static GameObject DishOrder()
    {
        var order = Obj("DishOrder");
        Add<GetFood2>(order);
        var dish = Obj("Dish", Obj("Order", order));
        var manager = Add<OrderManager>(dish);
        manager.IngredientsPos = new GameObject[8];
        for (int i = 0; i < 8; i++) manager.IngredientsPos[i] = Picture("Slot" + i, dish, i * 10, 0, "Hotpot/Empty");
        return order;
    }

    /// <summary>A tea order: GetFood2 with "Order/Tea".</summary>
    static GameObject TeaOrder()
    {
        var order = Obj("TeaOrder");
        Add<GetFood2>(order);
        Picture("Tea", Obj("Order", order), 0, 0, "Food/Tea");
        return order;
    }

    /// <summary>The classic kitchen's order pictures, one per order type.</summary>
    public static GameObject[] ClassicOrders()
    {
        var orders = new GameObject[29];
        for (int i = 0; i < orders.Length; i++)
        {
            int type = i + 1;
            orders[i] = Engine.Prefab(() => Picture("Order" + type, null, 0, 0, "Order/" + type));
        }
        return orders;
    }
}
