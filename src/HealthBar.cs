/*
 * Draws a value against its maximum as a filled image plus "current / max" text with one decimal
 * place. Awake looks up children named "Value" and "TextValue", so both must exist. PlayerHealth
 * uses it for health and PlayerWeaponManager uses it for mana.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    private Image imageValue;
    private Text textValue;

    private void Awake()
    {
        imageValue = transform.Find("Value").gameObject.GetComponent<Image>();
        textValue = transform.Find("TextValue").gameObject.GetComponent<Text>();
    }

    public void UpdateHealth(float currentHealth, float maxHealth)
    {
        float ratio = currentHealth / maxHealth;
        // The clamp keeps the fill within 0 to 1 even if current rises above max or falls below
        // zero.
        imageValue.fillAmount = Mathf.Clamp(ratio, 0, 1);

        textValue.text = string.Format("{0:N1} / {1:N1}", currentHealth, maxHealth);
    }
}
