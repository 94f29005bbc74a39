/*
 * Holds only whether the radio is on, false at first, as RadioTrigger's radio.
 */
using UnityEngine;

public class RadioState : MonoBehaviour {
    public bool on;
}
