using UnityEngine;

/// <summary>
/// Data-only: facing vector, linked door, own object and lock flag.
/// </summary>
public class DoorAttributes : MonoBehaviour
{
   public Vector2 forwardVector;
    // connection door
   public GameObject connectionDoor;

    // door itself
   public GameObject doorSelf;
   public bool locked;
}
