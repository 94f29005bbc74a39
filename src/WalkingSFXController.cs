/*
 * Plays a walking sound while the animator's base layer is in the state named movementState. The
 * sound fades in when that state is entered, then fades out and pauses when it is left.
 */
using UnityEngine;

public class WalkingSFXController : SoundController {

    AudioSource walkingSFX;
    Animator movement;
    public string movementState;

    // Start is called before the first frame update
    void Start() {
        movement = GetComponent<Animator>();
        walkingSFX = GetComponent<AudioSource>();
        
    }

    // Update is called once per frame
    void Update() {
        if (movement.GetCurrentAnimatorStateInfo(0).IsName(movementState)) {
            if (!walkingSFX.isPlaying) {
                isFading = false;
                StartCoroutine(FadeIn());
            }

            // Pitch drifts by sin(time) times 0.0005 each frame, so at 60 fps it can move by up to
            // 0.03 per second.
            walkingSFX.pitch = walkingSFX.pitch + (Mathf.Sin(Time.time) * 0.0005f);
        } else {
            if (walkingSFX.isPlaying) {
                isFading = false;
                StartCoroutine(FadeOut());
                source.Pause();
            }
        }
    }
}
