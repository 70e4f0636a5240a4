/*
 * Shop row for maximum health. The saved value is clamped to 10–20, and each purchase adds 2.5 at
 * a flat price of 250 and saves the result. The bar shows value/20. From 10 it takes four
 * purchases to reach 20, after which the upgrade button is hidden and both GetUpgradePrice and
 * Upgrade return 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthUpdrageBar : MonoBehaviour
{
    private static int PRICE = 250;
    private static float MAX_VALUE = 20;

    public Image value;
    public Text valueText;
    public Button upgradeButton;
    public Text priceText;

    private float health;
    private void Start()
    {
        // Clamping on load gives 10 when nothing is saved and pulls any out-of-range saved value
        // back into 10–20.
        health = Mathf.Clamp(PlayerPrefs.GetFloat(DataKey.HEALTH, 10), 10, MAX_VALUE);
        UpdateViewer();
    }

    /// <summary>
    /// Mua nâng cấp 
    ///     Neu :
    ///         max : return 0
    ///         else:
    ///             update PlayerPrefs, priceText, valueText, upgradeButton
    /// </summary>
    /// <returns> bao tien ban </returns>
    public int Upgrade()
    {
        if (health < MAX_VALUE)
        {
            // The lower bound of the clamp is the current value, so health only grows, e.g. 17.5 +
            // 2.5 = 20 hits the cap.
            health = Mathf.Clamp(health + 2.5f, health, MAX_VALUE);
            PlayerPrefs.SetFloat(DataKey.HEALTH, health);
            UpdateViewer();
            return PRICE;
        }
        return 0;
    }
    public int GetUpgradePrice()
    {
        if (health < MAX_VALUE)
        {
            return PRICE;
        }
        return 0;
    }

    public void UpdateByCoinAmount(int coinAmount)
    {
        // Compares against the flat price only, and only ever disables the button.
        if (coinAmount < PRICE)
        {
            upgradeButton.interactable = false;
        }
    }

    private void UpdateViewer()
    {
        value.fillAmount = (health / MAX_VALUE);
        priceText.text = PRICE.ToString();
        valueText.text = health + "/" + MAX_VALUE;
        if (health >= MAX_VALUE)
        {
            upgradeButton.gameObject.SetActive(false);
        }
    }
}
