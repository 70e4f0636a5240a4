/*
 * Shows and edits one saved volume level from 0 to 5, drawn as a row of indicator images where the
 * first N are active. Start loads the level from PlayerPrefs and hides the images past it. Down
 * and Up each step the level by one, toggle the matching image and call UpdateVolume, which
 * applies level × 0.2 and saves the level back.
 */
using UnityEngine;

public class AudioSetting : MonoBehaviour
{
    public GameObject[] ratioImages;
    public bool isBackgroundMusic = false;
    public AudioSource backgroundMusic;

    private int audioPercent;

    void Start()
    {
        if (backgroundMusic)
        {
            // Uses the "music" key when a background music source is assigned, otherwise "sound";
            // both default to 5.
            audioPercent = PlayerPrefs.GetInt("music", 5);
        }
        else
        {
            audioPercent = PlayerPrefs.GetInt("sound", 5);
        }
        
        for (int i = audioPercent; i < ratioImages.Length; i++)
        {
            ratioImages[i].SetActive(false);
        }

    }

    public void Down()
    {
        if (audioPercent > 0)
        {
            audioPercent--;
            ratioImages[audioPercent].SetActive(false);
            UpdateVolume();
        }
    }
    public void Up()
    {
        if (audioPercent < 5)
        {
            ratioImages[audioPercent].SetActive(true);
            audioPercent++;
            UpdateVolume();
        }
    }

    public void UpdateVolume()
    {
        if (isBackgroundMusic)
        {
            // Each step is 0.2 of full volume, e.g. level 3 gives 0.6 and level 5 gives 1.0.
            backgroundMusic.volume = (0.2f * audioPercent);
            PlayerPrefs.SetInt("music", audioPercent);
        }
        else
        {
            AudioListener.volume = (0.2f * audioPercent);
            PlayerPrefs.SetInt("sound", audioPercent);
        }
    }
}
