/*
 * Base class for components that save their own state at checkpoints: it builds a PlayerPrefs key
 * and subscribes the subclass's save and restore handlers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public abstract class SceneSave : MonoBehaviour {
    protected string playerPrefsKey;

    public string PlayerPrefString {
        get { return playerPrefsKey; }
    }

    protected virtual void Awake() {
        // The key is name + scene name + "_" + truncated x + "_" + truncated y, so objects that
        // share all of these also share saved data.
        if (string.IsNullOrEmpty(playerPrefsKey)) {
            playerPrefsKey = name + 
                SceneManager.GetActiveScene().name + "_" + 
                (int) transform.position.x + "_" + (int) transform.position.y;
        }
    }

    protected virtual void Start() {
        EventManager.Subscribe<CheckpointReached>(this, OnCheckpoint);
        EventManager.Subscribe<ReloadCheckpoint>(this, OnCheckpointRestore);
    }

    protected abstract void OnCheckpoint(CheckpointReached cr);
    protected abstract void OnCheckpointRestore(ReloadCheckpoint rc);
}
