/*
 * Button handlers that load the Menu, Gameplay or Credits scene by name, or quit the application.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public void ClickOnButton()
    {
        SceneManager.LoadScene("Menu");
    }
    public void ClickOnPlay()
    {
        SceneManager.LoadScene("Gameplay");
    }
    public void ClickOnCredits()
    {
        SceneManager.LoadScene("Credits");
    }
    public void ClickOnQuit()
    {
        Application.Quit();
    }
}
