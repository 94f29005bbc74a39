/*
 * An empty MonoBehaviour that Level gives the player as PlayDeath's movment.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour { }
