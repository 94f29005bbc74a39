/*
 * Coordinates checkpoint saving through PlayerPrefs. On CheckpointReached it stores the scene
 * name, a save flag and the active state of each registered object; on ReloadCheckpoint it
 * restores those active states. Only one instance is kept per scene. At the end of its first frame
 * it publishes ReloadCheckpoint itself when a save exists, so every subscribed saver restores. The
 * static helpers wipe or version-check the stored data while keeping the AmbientLight value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using PSM = PlayerStatus;

public class CheckpointReached { }

public class ReloadCheckpoint { }

public class CheckpointManager : MonoBehaviour {

    /// <summary>
    /// The stored SaveVersion must equal this value; any other value, including a missing one read
    /// as 0, makes ValidateVersion wipe the data.
    /// </summary>
    static int CURRENT_VERSION = 2;

    static CheckpointManager instance;
    public static CheckpointManager Instance {
        get {
            return instance;
        }
    }

    /// <summary>
    /// Maps a PlayerPrefs key prefix to the object whose active state is saved; registering the
    /// same key again replaces the earlier object.
    /// </summary>
    Dictionary<string, GameObject> setActiveOnRestore =
        new Dictionary<string, GameObject>();

    void Awake() {
        if (instance != null && instance != this) {
            Destroy(gameObject);
            return;
        } else {
            instance = this;
        }
    }

    void Start() {
        EventManager.Subscribe<CheckpointReached>(this, HandleCheckpoint);
        EventManager.Subscribe<ReloadCheckpoint>(this, HandleCheckpointReload);

        StartCoroutine(ReloadAtEndOfFrame());
    }

    IEnumerator ReloadAtEndOfFrame() {
        // Waiting until the end of the frame lets other components run Start and subscribe before
        // the reload event is published.
        yield return new WaitForEndOfFrame();

        if (CheckpointManager.SaveAvailable()) {
            EventManager.Publish(new ReloadCheckpoint());
        }
    }


    public static void ValidateVersion() {
        if (PlayerPrefs.GetInt("SaveVersion", 0) != CURRENT_VERSION) {
            Debug.Log("Found data that is out of date; resetting");
            // AmbientLight is read before DeleteAll and written back afterwards, so the light
            // setting survives the reset; a missing value reads as 0.
            float lightLevel = PlayerPrefs.GetFloat("AmbientLight");
            PlayerPrefs.DeleteAll();

            // Reset all to defaults
            PlayerPrefs.SetInt("saveAvailable", 0);
            PlayerPrefs.SetInt("SaveVersion", CURRENT_VERSION);
            PlayerPrefs.SetFloat("AmbientLight", lightLevel);
            PlayerPrefs.Save();
        }
    }

    public static void ClearSave() {
        float lightLevel = PlayerPrefs.GetFloat("AmbientLight");

        PlayerPrefs.DeleteAll();

        // Reset save flags
        PlayerPrefs.SetInt("saveAvailable", 0);
        PlayerPrefs.SetInt("SaveVersion", CURRENT_VERSION);
        PlayerPrefs.SetFloat("AmbientLight", lightLevel);
        PlayerPrefs.Save();
    }

    public static bool SaveAvailable() {
        return PlayerPrefs.GetInt("saveAvailable", 0) == 1;
    }

    public void AddDisableObject(GameObject go, string playerPrefKey) {
        setActiveOnRestore[playerPrefKey] = go;
    }


    void HandleCheckpoint(CheckpointReached obj) {
        PlayerPrefs.SetString("currentScene", SceneManager.GetActiveScene().name);

        foreach (var pair in setActiveOnRestore) {
            PlayerPrefs.SetInt(pair.Key + ".currentlyActive",
                            pair.Value.activeInHierarchy ? 1 : 0);
        }

        PlayerPrefs.SetInt("saveAvailable", 1);
    }

    void HandleCheckpointReload(ReloadCheckpoint obj) {
        foreach (var pair in setActiveOnRestore) {
            // A key that was never saved defaults to 1, so an object with no stored flag is made
            // active.
            pair.Value.SetActive(
                PlayerPrefs.GetInt(pair.Key + ".currentlyActive", 1) == 1
            );
        }
    }
}
