/*
 * Drives one Light from events and coroutines. LightEnableEvent switches the light on or off and
 * records the choice in switchedOn. LightFlickerEvent may blink the light a given number of times.
 * While the object is enabled, a pulse coroutine oscillates its intensity. After each blink the
 * light returns to switchedOn, so an enable event received mid-flicker is respected. Only lights
 * with flickering set at Start subscribe to flicker events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LightFlickerEvent {
    public int times;
    public float probability;

    public LightFlickerEvent(int _times, float _probability) {
        times = _times;
        probability = _probability;
    }
}

public class LightEnableEvent {
    public bool enable;

    public LightEnableEvent(bool _enable) {
        enable = _enable;
    }
}

public class LightController : MonoBehaviour {
    public bool flickering;
    public bool pulsing;

    Light controlledLight;
    bool switchedOn = true;

    const float flickerOffTime = 0.25f;
    const float flickerDelay = 0.1f;


    void Awake() {
        controlledLight = GetComponent<Light>();
    }

    void Start() {
        EventManager.Subscribe<LightEnableEvent>(this, HandleEnableEvent);
        if (flickering) {
            EventManager.Subscribe<LightFlickerEvent>(this, HandleFlickerEvent);
        }
    }

    void OnEnable() {
        if (pulsing) {
            StartCoroutine(PulseCoroutine());
        }
    }

    void OnDisable() {
        if (pulsing) {
            StopAllCoroutines();
        }
    }

    IEnumerator PulseCoroutine() {
        float startIntensity = controlledLight.intensity;
        // Amplitude is 30% of the starting intensity, so a start of 2 swings between 1.4 and 2.6
        // over a period of about 6.3 seconds.
        float amplitude = 0.3f * startIntensity;
        while (true) {
            controlledLight.intensity = startIntensity + amplitude * Mathf.Sin(Time.time);
            yield return new WaitForFixedUpdate();
        }
    }

    void HandleEnableEvent(LightEnableEvent lightEnable) {
        switchedOn = lightEnable.enable;
        controlledLight.enabled = switchedOn;
    }

    void HandleFlickerEvent(LightFlickerEvent lightFlicker) {
        // With a probability of 0.25, each light that receives the event has a one-in-four chance
        // of flickering.
        if (Random.Range(0f, 1f) < lightFlicker.probability) {
            StartCoroutine(FlickerLight(lightFlicker.times));
        }
    }

    IEnumerator FlickerLight(int times) {
        // Each blink is 0.25 s off followed by 0.1 s back on, so times = 3 lasts about 1.05 s.
        for (int i = 0;i < times;i++) {
            controlledLight.enabled = false;
            yield return new WaitForSeconds(flickerOffTime);
            controlledLight.enabled = switchedOn;
            yield return new WaitForSeconds(flickerDelay);
        }
    }
}
