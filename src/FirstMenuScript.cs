/*
 * Title-menu button handlers: StartGame loads the scene named "DemoScene" by name, and QuitGame
 * exits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FirstMenuScript : MonoBehaviour {
    


    public void StartGame() {
        SceneManager.LoadScene("DemoScene");
    }

    public void QuitGame() {
        Application.Quit();
    }
}
