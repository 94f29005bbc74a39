/*
 * Keeps one LightManager per scene, reachable through Instance. On Start it runs a coroutine that
 * loops forever, waiting five seconds on each pass.
 */
using System.Collections;
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;

public class LightManager : MonoBehaviour {

    private static LightManager instance;
    public static LightManager Instance { get { return instance; } }

    void Awake() {
        if (instance != null && instance != this) {
            Destroy(gameObject);
            return;
        } else {
            instance = this;
        }
    }

    void Start() {
        StartCoroutine(EnableDisable());
    }

    IEnumerator EnableDisable() {
        while (true) {
            yield return new WaitForSeconds(5f);
        }
    }

    
}
