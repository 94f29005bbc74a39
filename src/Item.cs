/*
 * Base for inventory items, holding a type tag, a count and two subclass-defined actions.
 */
using UnityEngine;

public enum Itemtype { Key }

public abstract class Item {
    public Itemtype item;
    public int amount;
    public abstract void Action();
    public abstract void RegisterAction();
    
}
