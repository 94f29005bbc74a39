/*
 * Holds a visible flag that is set to false when the component starts.
 */
using UnityEngine;

public class Visiblity : MonoBehaviour {

    public bool visible;

    void Start() {
        visible = false;
    }
}
