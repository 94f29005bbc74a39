using UnityEngine;

/// <summary>
/// Saves and restores the locked state of the DoorAttributes on the same GameObject.
/// </summary>
public class SaveDoor : SceneSave {

    DoorAttributes door;

    protected override void Awake() {
        base.Awake();

        door = GetComponent<DoorAttributes>();
    }

    protected override void OnCheckpoint(CheckpointReached cr)
    {
        PlayerPrefs.SetInt(playerPrefsKey + ".lockState", door.locked ? 1 : 0);
    }

    protected override void OnCheckpointRestore(ReloadCheckpoint rc)
    {
        // A missing key reads as 0, so the door restores unlocked.
        door.locked = PlayerPrefs.GetInt(playerPrefsKey + ".lockState") == 1;
    }
}
