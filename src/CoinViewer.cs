/*
 * Shows a coin count zero-padded to four digits, e.g. 42 as "0042".
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinViewer : MonoBehaviour
{
    public Text coinAmount;

    public void UpdateCoinAmount(int amount)
    {
        coinAmount.text = amount.ToString("0000");
    }
}
