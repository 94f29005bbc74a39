using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Calls the handlers of an event type in the order they subscribed. A handler whose owner has
/// been destroyed is dropped; a deactivated owner still gets its events.
/// </summary>
public static class EventManager {
    class Handler {
        public Object owner;
        public System.Delegate action;
    }

    static Dictionary<System.Type, List<Handler>> handlers =
        new Dictionary<System.Type, List<Handler>>();

    public static void Subscribe<T>(Object owner, System.Action<T> handler) {
        if (!handlers.ContainsKey(typeof(T))) {
            handlers[typeof(T)] = new List<Handler>();
        }
        handlers[typeof(T)].Add(new Handler { owner = owner, action = handler });
    }

    /// <summary>
    /// Runs over a copy, so a handler may subscribe while it runs.
    /// </summary>
    public static void Publish<T>(T e) {
        if (!handlers.ContainsKey(typeof(T))) {
            return;
        }
        List<Handler> list = handlers[typeof(T)];
        foreach (Handler h in list.ToArray()) {
            if (h.owner == null) {
                list.Remove(h);
            } else {
                ((System.Action<T>)h.action)(e);
            }
        }
    }
}
