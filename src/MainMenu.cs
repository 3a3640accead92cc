/*
 * Menu scene script that shows the last saved run time and loads the Game, MainMenu or Help scene,
 * or quits, from button callbacks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public Text timeText;
    // Start is called before the first frame update
    void Start()
    {
        try
        {
            // GetFloat returns 0 when "Time" was never saved, which shows as 000.00. The empty
            // catch leaves the text unchanged if anything here throws.
            timeText.text = PlayerPrefs.GetFloat("Time").ToString("000.00");
        }
        catch
        {

        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Play()
    {
        SceneManager.LoadScene("Game");
    }
    public void Back()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void StartGame()
    {
        SceneManager.LoadScene("Game");
    }

    public void Help()
    {
        SceneManager.LoadScene("Help");
    }

    public void QuitGame() 
    {
        // Application.Quit has no effect when run inside the editor.
        Application.Quit();
    }
}
