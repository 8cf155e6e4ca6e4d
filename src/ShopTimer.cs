/*
 * Counts down from timerTime, shows the whole seconds left and loads sceneName when time runs out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShopTimer : MonoBehaviour
{

    public string sceneName;
    public float timerTime;

    private float currentTime;

    public Text textObject;
    void Start()
    {
        currentTime = timerTime;
    }

    // Update is called once per frame
    void Update()
    {
        currentTime -= Time.deltaTime;
        // The cast truncates, so 4.7 seconds shows as 4.
        textObject.text = ((int)currentTime).ToString();

        if (currentTime <= 0)
        {
            SceneManager.LoadScene(sceneName);
        }
    }


}
