/*
 * Keeps a single MainTitleBgm instance; any later copy destroys its own GameObject in Awake and
 * leaves the first one in place.
 */
using UnityEngine;

public class MainTitleBgm : MonoBehaviour {
    static MainTitleBgm instance;
    public static MainTitleBgm Instance {
        get { return instance; }
    }

    void Awake() {
        if (instance != null && instance != this) {
            Destroy(gameObject);
            return;
        } else {
            instance = this;
        }
    }
}
