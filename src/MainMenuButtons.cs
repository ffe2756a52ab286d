/*
 * Runs the in-game menu. It toggles the main menu panel and keeps a flag of whether it is open,
 * shows the tips panel inside that menu, flips a pop-up panel on and off, and leaves for the
 * "MainMenuScene" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuButtons : MonoBehaviour
{
    [SerializeField]
    public Button ExitBtn;
    [SerializeField]
    public Button ShowMenuBtn;
    [SerializeField]
    public Button ResumeBtn;
    [SerializeField]
    public Button TipsBtn;

    public GameObject MainMenuPanel;
    public GameObject PopUpPanel;

    public GameObject TipMainMenu;
   

    /// <summary>
    /// This flag, not the panel's active state, decides which way OpenCloseMenu goes, so the panel
    /// should only be opened or closed through ShowMainMenu and HideMainMenu.
    /// </summary>
    private bool isOnMainMenu;

    

    // Start is called before the first frame update
    void Start()
    {
        isOnMainMenu = false;
    }

    public void ExitGame()
    {
        SceneManager.LoadScene("MainMenuScene");
    }

    public void ShowMainMenu()
    {
        isOnMainMenu = true;
        MainMenuPanel.SetActive(true);
    }

    public void HideMainMenu()
    {
        isOnMainMenu = false;
        MainMenuPanel.SetActive(false);
        // Hiding the menu also closes the tips, so the next time the menu opens the tips are not
        // already showing.
        TipMainMenu.SetActive(false);
    }

    public void OpenCloseMenu()
    {
        if (isOnMainMenu)
        {
            HideMainMenu();
        }
        else
        {
            ShowMainMenu();
        }
    }
    public void OpenTips()
    {
        TipMainMenu.SetActive(true);
    }

    public void PopUpPanelEdit() {
        // Inverts the pop-up's own active state, so no separate flag is needed.
        PopUpPanel.SetActive(!PopUpPanel.active);
    }
}
