/*
 * Keeps one GameController per scene and reloads the active scene by name whenever a DeathEvent is
 * published.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class DeathEvent { }

public class GameController : MonoBehaviour
{
    private static GameController instance;

    public Text WinText;

    void Awake() {
        if (instance != null && instance != this) {
            Destroy(gameObject);
            return;
        } else {
            instance = this;
        }
    }

    void Start() {
        EventManager.Subscribe<DeathEvent>(this, DeathHandler);
    }

    void DeathHandler(DeathEvent e) {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Waits the given number of seconds, then loads the scene at build index 3.
    /// </summary>
    IEnumerator LoadEnding(float time) {
        yield return new WaitForSeconds(time);
        SceneManager.LoadScene(3);
    }
}
