/*
 * Publishes a PlayerAlert carrying this trigger's probability and world position whenever an
 * allowed form enters it.
 */
using System.Collections.Generic;
using UnityEngine;

using PSM = PlayerStatus;

public class PlayerAlert {
    public float probability;
    public Vector3 position;

    public PlayerAlert(float _probability, Vector3 _position) {
        probability = _probability;
        position = _position;
    }
}

public class Probability : TriggerController
{   

    public float probability;


    /// <summary>
    /// The allowed forms are set in Awake, before any trigger callback can run; three player forms
    /// are listed.
    /// </summary>
    private void Awake() {
        allowedForms = new List<PlayerForm>() { 
                PlayerForm.Human,
                PlayerForm.EyeMonster,
                PlayerForm.RadioDemon
        };
    }


    protected override void EnteredTrigger(GameObject player)
    {   

        EventManager.Publish<PlayerAlert>(new PlayerAlert(probability, transform.position));
    }
}
