/*
 * On a DeathEvent, disables the player's sprite controller and movement scripts and sets the
 * animator's Death flag, so the death animation plays without further movement.
 */
using UnityEngine;

public class PlayDeath : MonoBehaviour
{   
    Animator playerAnimator;
    public HumanSpriteController human;
    public PlayerMovement movment;
    

    void Awake() {
        playerAnimator = GetComponent<Animator>();
    }

    void Start() {
        EventManager.Subscribe<DeathEvent>(this, OnDeath);
    }

    void OnDeath(DeathEvent de) {
        human.enabled = false;
        movment.enabled = false;
        playerAnimator.SetBool("Death", true);
    }
}
