/*
 * When a collider tagged Player enters, resets the player's sanity and adds 100 health.
 */
using UnityEngine;
using PSM = PlayerStatus;
public class ResetSanityTrigger : MonoBehaviour
{   

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.CompareTag("Player"))
        {
            PlayerSanityManager.instance.ResetSanity();
            PlayerHealthManager.AddHealth(100);
        }
    }

}
