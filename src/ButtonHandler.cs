/*
 * Menu controller: pad button A loads the Planet scene and B quits. A slider sets the volume of
 * this object's AudioSource, which is also stored in Constants so other code can reach it.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonHandler : MonoBehaviour
{
    [SerializeField] public Slider audioSlider;

    public void OnValueChanged()
    {
        // The AudioSource is fetched on every change, so it must sit on the same object as this
        // handler.
        Constants._audioSource = GetComponent<AudioSource>();
        Constants._audioSource.volume = audioSlider.value;
    }

    private void Update()
    {
        if (Input.GetButtonDown("ButtonA"))
        {
            MoveScene("Planet");
        }
        if (Input.GetButtonDown("ButtonB"))
        {
            QuitGame();
        }
    }
    public void MoveScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    public void QuitGame()
    {

        Application.Quit();
    }

}
