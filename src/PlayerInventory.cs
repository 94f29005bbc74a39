/*
 * Tracks how many of each item the player holds. An ItemPickupEvent adds one, and a UseItemEvent
 * spends one and runs that item's Action. The dictionary is created in Awake and seeded with a Key
 * entry in Start, so only item types already present can be counted.
 */
using System.Collections.Generic;
using UnityEngine;

public class UseItemEvent {
    public Itemtype item;

    public UseItemEvent(Itemtype i) {
        item = i;
    }
}

public class ItemQuery {
    public delegate void action();
    public Itemtype item;
    public action callback;

    public ItemQuery(Itemtype i, action e) {
        item = i;
        callback = e;
    }
}

public class ItemPickupEvent {
    public Itemtype item;

    public ItemPickupEvent(Itemtype i) {
        item = i;
    }
}

public class PlayerInventory : MonoBehaviour
{
    private static PlayerInventory instance;
    public static PlayerInventory Instance { get { return instance; } }

    public Dictionary<Itemtype, Item> items;

    void Awake() {
        if (instance != null && instance != this) {
            Destroy(gameObject);
            return;
        } else {
            instance = this;
        }

        items = new Dictionary<Itemtype, Item>();
    }

    void Start() {
        EventManager.Subscribe<ItemPickupEvent>(this, ItemObtained);
        EventManager.Subscribe<UseItemEvent>(this, UseItemEvent);

        items.Add(Itemtype.Key, new Key());
    }

    public bool CheckInventory(Itemtype i) {
        return (items.ContainsKey(i) && items[i].amount > 0);
    }

    private void ItemObtained(ItemPickupEvent e) {
        // A pickup of a type with no dictionary entry is ignored rather than added.
        if(items.ContainsKey(e.item)) {
            items[e.item].amount += 1;
        }
    }

    private void UseItemEvent(UseItemEvent e) {
        // Use requires a positive count, so an item at zero never runs its Action.
        if(items.ContainsKey(e.item) && items[e.item].amount > 0) {
            items[e.item].amount--;
            items[e.item].Action();
        }
    }
}
