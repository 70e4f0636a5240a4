/*
 * Drives the home screen. Start sets the global listener volume from the saved sound level and
 * starts Google Play Games sign-in. The other methods swap the main menu with the quit or options
 * panel. Pressing Cancel closes the options panel if it is open, or opens the quit menu from the
 * main menu; while the quit menu is showing it does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeScene : MonoBehaviour
{
    public GameObject mainMenu;
    public GameObject quitMenu;
    public GameObject optionsMenu;
    public Button firstButtonMainMenu;

    void Start()
    {
        // Saved level 0–5 times 0.2, the same scale AudioSetting uses; the default of 5 gives 1.0.
        AudioListener.volume = (0.2f * PlayerPrefs.GetInt("sound", 5));

        GooglePlayGames.PlayGamesPlatform.Activate();
        // authenticate user:
        Social.localUser.Authenticate((bool success) => 
        {
            if (!success)
            {
                Debug.Log("Can not authenticate GooglePlayGames");
            }
            return;
        });
    }

    private void Update()
    {
        if (Input.GetButtonDown("Cancel"))
        {
            if (optionsMenu.activeSelf)
            {
                HideOptionMenu();
            }
            else if (mainMenu.activeSelf)
            {
                ShowQuitMenu();
            }
        }
        
    }
    public void ShowQuitMenu()
    {
        mainMenu.SetActive(false);
        quitMenu.SetActive(true);
    }

    public void HideQuitMenu()
    {
        mainMenu.SetActive(true);
        quitMenu.SetActive(false);
    }

    public void ShowOptionMenu()
    {
        mainMenu.SetActive(false);
        optionsMenu.SetActive(true);
    }

    public void HideOptionMenu()
    {
        mainMenu.SetActive(true);
        optionsMenu.SetActive(false);
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void ShowAchievementsUI()
    {
        Social.ShowAchievementsUI();
    }

    public void ShowLeaderboardUI()
    {
        Social.ShowLeaderboardUI();
    }
}
