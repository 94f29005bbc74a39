/*
 * Turns the assigned radio on the first time the trigger is entered; the eventTriggered flag makes
 * every later entry do nothing.
 */
using UnityEngine;

public class RadioAITrigger : TriggerController
{   
    public RadioState radio;
    private bool eventTriggered;

    private void Awake()
    {
        eventTriggered = false;
    }

    protected override void EnteredTrigger(GameObject p)
    {
        if (!eventTriggered)
        {
            radio.on = true;

            eventTriggered = true;
        }
        
    }
}
