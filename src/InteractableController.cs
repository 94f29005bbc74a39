using UnityEngine;

/// <summary>
/// Starts an interaction when the interact key E is pressed while the player stands in the trigger.
/// </summary>
public abstract class InteractableController : TriggerController
{
    GameObject player;

    protected override void EnteredTrigger(GameObject p) {
        player = p;
    }

    protected override void ExitedTrigger(GameObject p) {
        player = null;
    }

    void Update() {
        if (player != null && Input.GetKeyDown(KeyCode.E)) {
            StartedInteraction(player);
        }
    }

    protected abstract void StartedInteraction(GameObject player);
}
