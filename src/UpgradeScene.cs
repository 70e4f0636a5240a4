/*
 * Runs the upgrade shop and keeps the player's coin total, loaded from PlayerPrefs. For each of
 * the four bars it either opens the coin-buying menu when funds are short, or buys the upgrade and
 * saves the reduced total. AddCoins credits purchased coins and closes the buying menu a second
 * later. Each bar sets its own price and cap; this class only compares and subtracts.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class UpgradeScene : MonoBehaviour
{
    public Text coinAmountViewer;
    public BoltBar boltBar;
    public SpecialBoltBar specialBoltBar;
    public HealthUpdrageBar healthBar;
    public ManaUpdradeBar manaBar;

    public Button backButton;
    public GameObject coinBuyingMenu;

    private int coinAmount;
    
    void Start()
    {
        coinAmount = PlayerPrefs.GetInt(DataKey.ALL_COIN_AMOUNT, 0);
        UpdateViewersByCoinAmount();
    }

    public void UpgradeBolt()
    {
        // At max level the price is 0, so this branch is not taken. Upgrade then returns 0 and the
        // total stays the same.
        if (coinAmount < boltBar.GetUpgradePrice())
        {
            coinBuyingMenu.SetActive(true);
        }
        else
        {
            // Subtracts the price returned by Upgrade, which matches the price checked above, e.g.
            // 600 coins and a 250 upgrade leave 350.
            coinAmount -= boltBar.Upgrade();
            PlayerPrefs.SetInt(DataKey.ALL_COIN_AMOUNT, coinAmount);
            UpdateViewersByCoinAmount();
            // Focus goes to the back button, which stays active even if the upgrade button has
            // just been hidden.
            backButton.Select();
        }
    }
    public void UpgradeSpecialBolt()
    {
        if (coinAmount < specialBoltBar.GetUpgradePrice())
        {
            coinBuyingMenu.SetActive(true);
        }
        else
        {
            coinAmount -= specialBoltBar.Upgrade();
            PlayerPrefs.SetInt(DataKey.ALL_COIN_AMOUNT, coinAmount);
            UpdateViewersByCoinAmount();
            backButton.Select();
        }
    }

    public void UpgradeHealth()
    {
        if (coinAmount < healthBar.GetUpgradePrice())
        {
            coinBuyingMenu.SetActive(true);
        }
        else
        {
            coinAmount -= healthBar.Upgrade();
            PlayerPrefs.SetInt(DataKey.ALL_COIN_AMOUNT, coinAmount);
            UpdateViewersByCoinAmount();
            backButton.Select();
        }
    }

    public void UpgradeMana()
    {
        if (coinAmount < manaBar.GetUpgradePrice())
        {
            coinBuyingMenu.SetActive(true);
        }
        else
        {
            coinAmount -= manaBar.Upgrade();
            PlayerPrefs.SetInt(DataKey.ALL_COIN_AMOUNT, coinAmount);
            UpdateViewersByCoinAmount();
            backButton.Select();
        }
    }

    public void AddCoins(int value)
    {
        // No upper bound is applied to the total.
        coinAmount += value;
        PlayerPrefs.SetInt(DataKey.ALL_COIN_AMOUNT, coinAmount);

        UpdateViewersByCoinAmount();
        // After one second, HideCoinBuyingMenu closes the menu and returns focus to the back
        // button.
        Invoke("HideCoinBuyingMenu", 1f);
    }

    public void HideCoinBuyingMenu()
    {
        coinBuyingMenu.SetActive(false);
        backButton.Select();
    }

    /// <summary>
    /// Matches the Unity IAP purchase-failure callback signature. It only logs the reason and
    /// leaves the coins unchanged.
    /// </summary>
    public void OnPurchaseFailure(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("Purchase Failure: " + reason);
    }
    
    private void UpdateViewersByCoinAmount()
    {
        // Five-digit zero padding, e.g. 350 becomes "00350".
        coinAmountViewer.text = coinAmount.ToString("00000");
    }
}
