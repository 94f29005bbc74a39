using UnityEngine;
using UnityEngine.SceneManagement;

public class DialogueFinishedEvent { }

public class AlphaGameOverControl : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        EventManager.Subscribe<DialogueFinishedEvent>(this, LoadMainTitle);
    }

    /// <summary>
    /// Any finished dialogue in this scene returns to the title screen.
    /// </summary>
    public void LoadMainTitle(DialogueFinishedEvent e)
    {
        SceneManager.LoadScene("TitleScreen");
    }
}
