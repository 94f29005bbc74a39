/*
 * Plays a movement sound for a pathfinding agent. The sound fades in while the remaining path
 * distance exceeds the end-reached distance, then fades out and pauses once the agent is close
 * enough.
 */
using Pathfinding;
using UnityEngine;

public class MovementSoundController : SoundController {
    AIPath pathfinding;

    void Start() {
        pathfinding = GetComponent<AIPath>();
    }

    void Update() {
        if (pathfinding.endReachedDistance < pathfinding.remainingDistance) {
            if (!source.isPlaying) {
                StartCoroutine(FadeIn());
            }
        } else {
            if (source.isPlaying) {
                StartCoroutine(FadeOut());
                source.Pause();
            }
        }
    }
}
