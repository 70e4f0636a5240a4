/*
 * Shows a level card as locked or unlocked from PlayerPrefs. Level 1 is always open. Any later
 * level stays hidden behind a question mark, with its button disabled, while its mission-state key
 * is 0. Unlocked cards show that level's saved coin count.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCard : MonoBehaviour
{
    public GameObject questionMark;
    public GameObject levelDetail;
    public int level;
    public Text coinNumber;

    void Start()
    {
        string key =  DataKey.GetMissionStateKey(level);
        if (level > 1 && PlayerPrefs.GetInt(key, 0) == 0)
        {
            questionMark.SetActive(true);
            levelDetail.SetActive(false);
            GetComponent<Button>().interactable = false;
        }
        else
        {
            coinNumber.text = PlayerPrefs.GetInt(DataKey.GetCoinAmountKey(level), 0).ToString("0000");
        }
    }
}
