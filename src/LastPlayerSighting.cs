/*
 * Holds one shared last-seen player position. The default of (1000, 1000) is also stored as the
 * reset value, which is applied when the instance wakes.
 */
using UnityEngine;

public class LastPlayerSighting : MonoBehaviour
{
    public static LastPlayerSighting instance;
    public Vector2 position = new Vector2(1000, 1000);
    public Vector2 resetPosition = new Vector2(1000, 1000);

    void Awake()
    {
        if (instance != null && instance != this) {
            Destroy(gameObject);
            return;
        } else {
            instance = this;
        }

        position = resetPosition;
    }

}
