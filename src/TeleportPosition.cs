using UnityEngine;

/// <summary>
/// Only holds X and Y offsets for other code to read.
/// </summary>
public class TeleportPosition : MonoBehaviour
{   
    public int increaseX;
    public int increaseY;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
