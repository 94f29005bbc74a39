using UnityEngine;

public class ShowConsole : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {   
        // Forces Unity's developer console overlay on when this component starts.
        Debug.developerConsoleVisible = true;
    }

}
