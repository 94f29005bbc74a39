/*
 * Registers this object with CheckpointManager so its active state is saved and restored under a
 * key built from name, scene and truncated position. For example, "Crate" in "Level1" at (3.7,
 * -2.2) gives "CrateLevel1_3_-2".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SaveDestructible : MonoBehaviour {


    bool playerDestroyed = false;

    void Start() {

        CheckpointManager.Instance.AddDisableObject(
            gameObject,
            name + SceneManager.GetActiveScene().name + "_" + 
                (int) transform.position.x + "_" + (int) transform.position.y
        );

    }
}
