// A plain stand-in for the Unity engine's object model, not Unity itself: objects, components,
// the messages Unity sends to MonoBehaviours, and coroutines. Written from what the scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;

        static bool Dead(Object o) {
            return o is null || o.destroyed || (o is Component c && c.gameObject.destroyed);
        }

        public static bool operator ==(Object a, Object b) {
            return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        /// <summary>
        /// Gives only the name, where Unity's adds the type in parentheses, such as Player
        /// (UnityEngine.GameObject).
        /// </summary>
        public override string ToString() {
            return name;
        }

        /// <summary>
        /// Destroys at once, so == null holds as soon as this returns, where Unity waits until
        /// after the current Update loop. It also takes only a GameObject, where Unity takes any
        /// Object and an optional delay.
        /// </summary>
        public static void Destroy(GameObject obj) {
            obj.Kill();
        }
    }

    public class GameObject : Object {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name) {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        /// <summary>
        /// Unlike Unity's, this also finds inactive objects.
        /// </summary>
        public static GameObject Find(string name) {
            return all.FirstOrDefault(g => g.name == name);
        }

        public T AddComponent<T>() where T : Component, new() {
            T c = new T { gameObject = this, name = name };
            components.Add(c);
            c.Refresh();
            return c;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>() {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children) {
                if (found == null && child.gameObject.activeInHierarchy) {
                    found = child.gameObject.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        public void SetActive(bool value) {
            activeSelf = value;
            RefreshAll();
        }

        internal void RefreshAll() {
            foreach (Component c in components.ToArray()) c.Refresh();
            foreach (Transform child in transform.children.ToArray()) child.gameObject.RefreshAll();
        }

        internal void Kill() {
            if (destroyed) return;
            destroyed = true;
            all.Remove(this);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Kill();
            RefreshAll();
        }

        internal void SendToAll(string message, object arg) {
            foreach (MonoBehaviour m in GetComponents<MonoBehaviour>()) {
                if (m.awoken && m.Live) m.Send(message, arg);
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public bool CompareTag(string tag) {
            return gameObject.tag == tag;
        }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() {
            return gameObject.GetComponentInChildren<T>();
        }

        internal virtual void Refresh() { }
    }

    public class Transform : Component {
        public Vector3 position;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public void SetParent(Transform newParent) {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            gameObject.RefreshAll();
        }

        public Transform GetChild(int index) {
            return children[index];
        }
    }

    public class Behaviour : Component {
        bool isEnabled = true;

        public bool enabled {
            get { return isEnabled; }
            set { isEnabled = value; Refresh(); }
        }
    }

    public class WaitForSeconds {
        internal float until;

        public WaitForSeconds(float seconds) {
            // The deadline is fixed when the object is made, so yielding the same instance again
            // does not wait anew. In Unity the wait starts at each yield.
            until = Time.time + seconds;
        }
    }

    public class WaitForFixedUpdate { }
    public class WaitForEndOfFrame { }

    public class MonoBehaviour : Behaviour {
        class Routine {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
        }

        static readonly List<Routine> routines = new List<Routine>();
        internal bool awoken, started, on;

        internal bool Live {
            get { return !gameObject.destroyed && gameObject.activeInHierarchy; }
        }

        /// <summary>
        /// Awake once when first active, then OnEnable or OnDisable as the component turns on or
        /// off; coroutines end when the object stops being active.
        /// </summary>
        internal override void Refresh() {
            if (Host.building) return;
            if (Live && !awoken) {
                awoken = true;
                Send("Awake");
            }
            if (!Live) StopAllCoroutines();
            bool now = awoken && Live && enabled;
            if (now != on) {
                on = now;
                Send(now ? "OnEnable" : "OnDisable");
            }
        }

        /// <summary>
        /// Calls the message on the class or its nearest base class that declares it, whatever its
        /// access, as Unity does.
        /// </summary>
        internal void Send(string message, params object[] args) {
            for (System.Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
                MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public |
                    BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (m != null) {
                    m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns nothing, where Unity gives back a Coroutine handle that StopCoroutine can take.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) {
            Routine r = new Routine { owner = this, body = routine };
            routines.Add(r);
            Step(r);
        }

        public void StopAllCoroutines() {
            routines.RemoveAll(r => r.owner == this);
        }

        static void Step(Routine r) {
            r.frame = Host.frame;
            if (!r.body.MoveNext()) routines.Remove(r);
        }

        /// <summary>
        /// Resumes the coroutines waiting for this point of the frame: WaitForFixedUpdate, null
        /// (with WaitForSeconds once its time is up) or WaitForEndOfFrame.
        /// </summary>
        internal static void Resume(System.Type point) {
            foreach (Routine r in routines.ToArray()) {
                object wait = r.body.Current;
                bool due = wait is WaitForEndOfFrame ? point == typeof(WaitForEndOfFrame)
                    : r.frame < Host.frame && (wait is WaitForSeconds s
                        ? point == null && Time.time >= s.until
                        : wait?.GetType() == point);
                if (due && routines.Contains(r)) Step(r);
            }
        }
    }
}
