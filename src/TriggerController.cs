using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reports the player entering and leaving this trigger while in one of allowedForms; with no
/// allowedForms set, every form counts.
/// </summary>
public abstract class TriggerController : MonoBehaviour
{
    protected List<PlayerForm> allowedForms;

    void OnTriggerEnter2D(Collider2D other) {
        if (IsAllowedPlayer(other)) {
            EnteredTrigger(other.gameObject);
        }
    }

    void OnTriggerExit2D(Collider2D other) {
        if (IsAllowedPlayer(other)) {
            ExitedTrigger(other.gameObject);
        }
    }

    bool IsAllowedPlayer(Collider2D other) {
        return other.CompareTag("Player") &&
            (allowedForms == null || allowedForms.Contains(PlayerStatus.CurrentForm));
    }

    protected abstract void EnteredTrigger(GameObject player);

    protected virtual void ExitedTrigger(GameObject player) { }
}
