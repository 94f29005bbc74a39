/*
 * Remembers whether the dialogue with id 1 has happened, saving that flag at checkpoints under the
 * scene-save key plus identifier. If the flag is set shortly after start, it activates the listed
 * objects and deactivates CutSceneController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DialogueEvent {
    public int id;

    public DialogueEvent(int _id) {
        id = _id;
    }
}

public class SaveCutScene : SceneSave
{
    private bool ScreamTriggered;
    public GameObject[] objects;
    public string identifier;
    public GameObject CutSceneController;
    protected override void Start()
    {
        base.Start();

        EventManager.Subscribe<DialogueEvent>(this, DialogueEvent);
        StartCoroutine(LoadCutscene());

    }

    IEnumerator LoadCutscene()
    {
        // The short wait gives a ReloadCheckpoint published after Start time to set
        // ScreamTriggered before it is read.
        yield return new WaitForSeconds(0.1f);
        if (ScreamTriggered)
        {
            foreach( GameObject go in objects){
            go.SetActive(true);
        }
        CutSceneController.SetActive(false);
        } 
    }


    private void DialogueEvent(DialogueEvent e){
        if (e.id == 1){
            ScreamTriggered = true;
        }
    }
    protected override void OnCheckpoint(CheckpointReached cr)
    {
        PlayerPrefs.SetInt(playerPrefsKey + "." + identifier, ScreamTriggered ? 1 : 0);
    }

    protected override void OnCheckpointRestore(ReloadCheckpoint rc)
    {
        ScreamTriggered = PlayerPrefs.GetInt(playerPrefsKey + "." + identifier) == 1;
    }
}
