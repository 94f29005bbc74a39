/*
 * Shows a save hint the first time a human-form player enters this trigger. On the first
 * checkpoint it hides the hint and deactivates itself. The published and finished flags make each
 * of these steps happen only once.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShowGuidanceEvent {
    public Sprite sprite;
    public int index;

    public ShowGuidanceEvent(Sprite _sprite, int _index) {
        sprite = _sprite;
        index = _index;
    }
}

public class HideGuidanceEvent { }

public class SavingGuidance : TriggerController 
{

    public Sprite chestGuidance;
    private bool published;
    private bool finished;

    void Start()
    {
        published = false;
        finished = false;

        EventManager.Subscribe<CheckpointReached>(this, DidSaveEvent);
        allowedForms = new List<PlayerForm>() { 
                PlayerForm.Human
        };
    }

    protected override void EnteredTrigger(GameObject player) {
        if (!published) {
            EventManager.Publish<ShowGuidanceEvent>(
            new ShowGuidanceEvent(chestGuidance, 0));
            published = true;
        }

    }

    protected override void ExitedTrigger(GameObject player)
    {
      
    }

    /// <summary>
    /// Any checkpoint triggers the hide, including one reached elsewhere.
    /// </summary>
    private void DidSaveEvent(CheckpointReached e){
        if (!finished){
            EventManager.Publish<HideGuidanceEvent>(new HideGuidanceEvent());
            gameObject.SetActive(false);
            finished = true;
        }
    }

}
