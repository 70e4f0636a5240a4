/*
 * Shop row for maximum mana, built like HealthUpdrageBar. Saved mana is clamped to 20–40, and each
 * purchase adds 5 for a flat 250 coins and saves the result. The bar fills to mana/40. Four
 * purchases take it from 20 to 40, after which the button is hidden and both price queries return
 * 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManaUpdradeBar: MonoBehaviour
{
    private static int PRICE = 250;
    private static float MAX_VALUE = 40;

    public Image value;
    public Text valueText;
    public Button upgradeButton;
    public Text priceText;

    private float mana;

    void Start()
    {
        // The same clamp gives 20 when nothing has been saved yet.
        mana = Mathf.Clamp(PlayerPrefs.GetFloat(DataKey.MANA, 20), 20, MAX_VALUE);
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
        if (mana < MAX_VALUE)
        {
            // For example 35 + 5 = 40 reaches the cap; the lower bound keeps the value from ever
            // falling.
            mana = Mathf.Clamp(mana  + 5, mana, MAX_VALUE);
            PlayerPrefs.SetFloat(DataKey.MANA, mana);
            UpdateViewer();
            return PRICE;
        }
        return 0;
    }
    public int GetUpgradePrice()
    {
        if (mana < MAX_VALUE)
        {
            return PRICE;
        }
        return 0;
    }

    public void UpdateByCoinAmount(int coinAmount)
    {
        if (coinAmount < PRICE)
        {
            upgradeButton.interactable = false;
        }
    }

    private void UpdateViewer()
    {
        value.fillAmount = (mana / MAX_VALUE);
        priceText.text = PRICE.ToString();
        valueText.text = mana + "/" + MAX_VALUE;
        if(mana >= MAX_VALUE)
        {
            upgradeButton.gameObject.SetActive(false);
        }
        
    }
}
