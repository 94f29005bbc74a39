using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Enter loads the next scene in build order and C the one after, so these scenes depend on
        // the build order.
        if (Input.GetKeyDown(KeyCode.Return)) { // enter key
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }

        if (Input.GetKeyDown(KeyCode.C)) { // press C
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 2);
        }

        if (Input.GetKeyDown(KeyCode.Q)) {
            Application.Quit();
        }
    }
}
