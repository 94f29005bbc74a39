/// <summary>
/// Using a key runs the callback of the latest ItemQuery for keys.
/// </summary>
public class Key : Item {
    ItemQuery.action callback;

    public Key() {
        item = Itemtype.Key;
        RegisterAction();
    }

    public override void RegisterAction() {
        EventManager.Subscribe<ItemQuery>(PlayerInventory.Instance, QueryReceived);
    }

    void QueryReceived(ItemQuery q) {
        if (q.item == item) {
            callback = q.callback;
        }
    }

    public override void Action() {
        if (callback != null) {
            callback();
        }
    }
}
