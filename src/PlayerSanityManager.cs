using UnityEngine;

/// <summary>
/// Holds the player's sanity, full at the start of each scene.
/// </summary>
public class PlayerSanityManager : MonoBehaviour
{
    public static PlayerSanityManager instance;
    const float fullSanity = 100;
    public float sanity;

    void Awake()
    {
        if (instance != null && instance != this) {
            Destroy(gameObject);
            return;
        } else {
            instance = this;
        }

        sanity = fullSanity;
    }

    public void ResetSanity() {
        sanity = fullSanity;
    }
}
