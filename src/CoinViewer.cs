using UnityEngine;
using UnityEngine.UI;

public class CoinViewer : MonoBehaviour
{
    public Text coinAmount;

    public void UpdateCoinAmount(int countAmount)
    {
        coinAmount.text = countAmount.ToString("0000");
    }
}
