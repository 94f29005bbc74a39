/*
 * Acts as an unseen checkpoint: a human-form player entering publishes CheckpointReached, and
 * leaving deactivates the object so it cannot fire again.
 */
using System.Collections.Generic;
using UnityEngine;

using PSM = PlayerStatus;

public class InvisibleCheckpoint : TriggerController
{   

    void Start()
    {
        allowedForms = new List<PlayerForm>() { 
                PlayerForm.Human
        };
    }

    protected override void EnteredTrigger(GameObject player) {
        EventManager.Publish<CheckpointReached>(new CheckpointReached());

    }

    protected override void ExitedTrigger(GameObject player) {
        gameObject.SetActive(false);
    }
}
