/*
 * Shows the total saved coin count on the level screen, set once at Start and padded to five
 * digits.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelScene : MonoBehaviour
{
    public Text coinAmountViewer;

    void Start()
    {
        UpdateCoinViewer();
    }
    private void UpdateCoinViewer()
    {
        coinAmountViewer.text = PlayerPrefs.GetInt(DataKey.ALL_COIN_AMOUNT, 0).ToString("00000");
    }
}
