/*
 * An empty MonoBehaviour that Level gives the player as PlayDeath's human.
 */
using UnityEngine;

public class HumanSpriteController : MonoBehaviour { }
