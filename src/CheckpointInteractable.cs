/*
 * Turns a checkpoint into something a human-form player can interact with. Each use publishes
 * CheckpointReached so the saving components record their state. When the effects are idle, a use
 * also plays the save sound, fades the save text in and out, and grows the child light and its
 * circle collider toward their target values. The showingSaveText flag stays set for the whole
 * text fade, so repeated uses during that time do not restart the sound or the effect coroutines.
 * Each coroutine advances once per physics update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using PSM = PlayerStatus;

public class CheckpointInteractable : InteractableController
{
    public Text saveText;
    private bool showingSaveText = false;
    private AudioSource saveSFX;

    Light spotLight;
    CircleCollider2D lightCol;
    
    public float newRange = 20;
    public float newSpotAngle = 90;
    public float newIntensity = 1;
    public float sizeIncreaseSpeed = 15;
    public float newRadius = 3.3f;

    void Start()
    {
        showingSaveText = false;
        // Only the human form is listed as allowed to use this checkpoint.
        allowedForms = new List<PlayerForm>() { 
                PlayerForm.Human
        };

        spotLight = GetComponentInChildren<Light>();
        lightCol = GetComponentInChildren<CircleCollider2D>();

        saveSFX = GetComponent<AudioSource>();
    }

    protected override void StartedInteraction(GameObject player) {

        // The checkpoint event goes out on every interaction, even while the effects are still
        // playing, so state is saved again each time.
        EventManager.Publish<CheckpointReached>(new CheckpointReached());

        if(!showingSaveText) {
            saveSFX.Stop();
            saveSFX.Play();

            StartCoroutine(GradualIntensityIncrease());
           
            StartCoroutine(GradualRangeIncrease());

            StartCoroutine(GradualSpotAngleIncrease());

            StartCoroutine(GradualColliderIncrease());

            StartCoroutine(SavingText());
        }
    }

    /// <summary>
    /// Alpha rises by 3 per second of fixed time, so with a 0.02 s step it gains 0.06 per update
    /// and reaches 1 in about 17 updates. The clamp makes the color exactly white so the loop can
    /// end, then the text holds for 2 seconds and fades out the same way.
    /// </summary>
    IEnumerator SavingText() {

        showingSaveText = true;

        float alpha = 0;
        while(saveText.color != Color.white) {
            alpha += (Time.fixedDeltaTime * 3);
            if (alpha > 1) {
                alpha = 1;
            }

            saveText.color = new Color(1,1, 1, alpha);
            yield return new WaitForFixedUpdate();
        }

        yield return new WaitForSeconds(2);

        alpha = 1;
        while(saveText.color != new Color(1,1, 1, 0)) {
            alpha -= (Time.fixedDeltaTime * 3);
            if (alpha < 0f) {
                alpha = 0f;
            }

            saveText.color = new Color(1,1, 1, alpha);
            yield return new WaitForFixedUpdate();
        }

        showingSaveText = false;
    }

    /// <summary>
    /// Each step adds fixedDeltaTime times sizeIncreaseSpeed and clamps at the target, so the exact
    /// comparison in the loop condition becomes false. For example, going from range 10 to 20 at
    /// speed 15 with a 0.02 s step adds 0.3 per update and finishes on the 34th.
    /// </summary>
    IEnumerator GradualRangeIncrease() {

        while (spotLight.range != newRange) {

            spotLight.range += Time.fixedDeltaTime * sizeIncreaseSpeed;

            if (spotLight.range > newRange) {
                spotLight.range = newRange;
            }

            yield return new WaitForFixedUpdate();
        }

    }

    IEnumerator GradualSpotAngleIncrease() {

        while (spotLight.spotAngle != newSpotAngle) {

            spotLight.spotAngle += Time.fixedDeltaTime * sizeIncreaseSpeed;

            if (spotLight.spotAngle > newSpotAngle) {
                spotLight.spotAngle = newSpotAngle;
            }

            yield return new WaitForFixedUpdate();
        }

    }

    /// <summary>
    /// Intensity uses the same speed as the size values, so a target of 1 at speed 15 is reached
    /// within a few updates.
    /// </summary>
    IEnumerator GradualIntensityIncrease() {

        while (spotLight.intensity != newIntensity) {

            spotLight.intensity += Time.fixedDeltaTime * sizeIncreaseSpeed;

            if (spotLight.intensity > newIntensity) {
                spotLight.intensity = newIntensity;
            }

            yield return new WaitForFixedUpdate();
        }

    }

    /// <summary>
    /// The collider radius grows at the same rate as the light, clamped the same way.
    /// </summary>
    IEnumerator GradualColliderIncrease() {
        while(lightCol.radius != newRadius) {
            lightCol.radius += Time.fixedDeltaTime * sizeIncreaseSpeed;

            if (lightCol.radius > newRadius) {
                lightCol.radius = newRadius;
            }

            yield return new WaitForFixedUpdate();
        }
    }

}
