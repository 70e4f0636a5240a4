/*
 * Shop row for the special bolt level, working like BoltBar but saved under the special bolt key.
 * The level indexes bolts: the bar shows the current item's fill and the price shown is the next
 * item's. Upgrade advances the level and returns what to charge. Once the last item is reached it
 * returns 0 and the button is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialBoltBar : MonoBehaviour
{
    public BoltItem[] bolts;
    public Image value;
    public Button upgradeButton;
    public Text priceText;

    private int level;

    void Start()
    {
        level = PlayerPrefs.GetInt(DataKey.SPECIAL_BOLT_LEVEL, 0);
        UpdateViewer();
    }

    public int Upgrade()
    {
        if (level < bolts.Length - 1)
        {
            level++;
            PlayerPrefs.SetInt(DataKey.SPECIAL_BOLT_LEVEL, level);
            UpdateViewer();
            // Returns the new level's price, equal to what GetUpgradePrice returned before the
            // call.
            return bolts[level].price;
        }
        return 0;
    }

    public int GetUpgradePrice()
    {
        if (level < bolts.Length - 1)
        {
            return bolts[level + 1].price;
        }
        return 0;
    }
    public void UpdateByCoinAmount(int coinAmount)
    {
        // Only ever disables; nothing here re-enables the button.
        if (level < bolts.Length - 1 && coinAmount < bolts[level + 1].price)
        {
            upgradeButton.interactable = false;
        }
    }

    private void UpdateViewer()
    {
        value.fillAmount = (bolts[level].barValue);

        if (level < bolts.Length - 1)
        {
            priceText.text = bolts[level+1].price.ToString();
        }
        else
        {
            upgradeButton.gameObject.SetActive(false);
        }
    }
}
