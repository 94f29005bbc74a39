/*
 * At Start, collects the lights whose Light-layer colliders overlap this box, then tracks whether
 * the player's non-trigger collider is inside the zone.
 */
using System.Collections.Generic;
using UnityEngine;

public class TriggerZone : MonoBehaviour
{
    public float searchRadius = 5.0f;
    public bool playerInZone;

    BoxCollider2D col;

    public bool effected;
    public List<Light> lights;
    public List<Collider2D> colliders;

    void Awake()
    {
        col = GetComponent<BoxCollider2D>();
        lights = new List<Light>();
        colliders = new List<Collider2D>();
        effected = false;

    }
    void Start() {

        playerInZone = false;
        int mask = LayerMask.GetMask("Light");

        // The search box is centered on the transform and sized by the BoxCollider2D's size, so
        // the collider's offset and the object's scale are not included.
        foreach(Collider2D c in Physics2D.OverlapAreaAll(new Vector2(transform.position.x - (col.size.x * 0.5f), transform.position.y - (col.size.y * 0.5f)), new Vector2(transform.position.x + (col.size.x * 0.5f), transform.position.y + (col.size.y * 0.5f)), mask)) {
            Light l = c.gameObject.transform.parent.GetComponent<Light>();
            if(l == null) {
                // If the collider's parent has no Light, the parent's first child is tried; both
                // lists gain one entry per collider, so they stay index-aligned.
                l = c.gameObject.transform.parent.GetChild(0).GetComponent<Light>();
            }
            colliders.Add(c);
            lights.Add(l);

        }
    }

    void OnTriggerEnter2D(Collider2D collision) {

        if (collision.CompareTag("Player") && !collision.isTrigger)
        {
            playerInZone = true;
        }
    }

    void OnTriggerExit2D(Collider2D collision) {

        if (collision.CompareTag("Player") && !collision.isTrigger)
        {
            playerInZone = false;
        }

    }

}
