/*
 * Marker component with no fields or behavior of its own.
 */
using UnityEngine;

public class Pickup : MonoBehaviour {

    
}
