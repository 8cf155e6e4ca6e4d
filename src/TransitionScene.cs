/*
 * Scene helpers for UI buttons: load a scene by name, or quit the application.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class TransitionScene : MonoBehaviour
{
   public void MoveScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
