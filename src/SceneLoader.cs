/*
 * Hides the menu, shows a loading label and starts loading a scene asynchronously. The label is
 * animated every 0.2 seconds until the new scene replaces this one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
    public Text loadingText;
    public GameObject menuContainer;
   public  void LoadScene(string sceneName)
    {
        loadingText.gameObject.SetActive(true);
        menuContainer.SetActive(false);
        InvokeRepeating("UpdateLoadingText", 0.2f, 0.2f);
        SceneManager.LoadSceneAsync(sceneName);
    }
    private void UpdateLoadingText()
    {
        // Cycles "Loading" through one, two and three dots and back again. Any other text matches
        // no case and stays as it is, so the label must start as one of these four strings.
        switch (loadingText.text)
        {
            case "Loading":
                loadingText.text = "Loading.";
                break;
            case "Loading.":
                loadingText.text = "Loading..";
                break;
            case "Loading..":
                loadingText.text = "Loading...";
                break;
            case "Loading...":
                loadingText.text = "Loading";
                break;
        }
    }
}
