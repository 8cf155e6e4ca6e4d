using UnityEngine;

public class WantToGoHome : MonoBehaviour
{
    [SerializeField] GameObject speechBubble;

    // Update is called once per frame
    void Update()
    {
        // Polled every frame. The bubble is only ever shown here, never hidden.
        if (LevelHandler.levelDone())
        {
            speechBubble.SetActive(true);
        }
    }
}
