/*
 * Tracks the player's health, starting each life at the saved maximum, and shows every change on
 * the health bar. Damage from attacks or collisions lowers it and shows a warning image at or
 * below 20%. Healing items raise it up to the maximum and hide the warning above 20%. At zero
 * health, or on touching a boss, the player explodes, is deactivated and GameController is told.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
    public HealthBar healthBar;
    public AudioSource hurtSound;
    public GameObject hurtImage;
    public GameObject explosion;

    public AudioSource powerUpSound;
    public GameObject healthUpEffect;

    public float health;
    public float maxHealth;


    void Start()
    {
        Init();
    }

    public void Init()
    {
        // The saved upgrade value, default 10, is both the starting health and the maximum.
        health = PlayerPrefs.GetFloat(DataKey.HEALTH, 10);
        maxHealth = health;
        healthBar.UpdateHealth(health, maxHealth);
    }

    public void BeAttacked(float attack)
    {
        hurtSound.Play();
        // Floored at 0 so the bar never shows negative health.
        health = Mathf.Max(health-attack, 0);
        float healthPercent = health / maxHealth;
        healthBar.UpdateHealth(health, maxHealth);

        if (health <= 0)
        {
            Die();
            hurtImage.SetActive(false);
        }
        else if (healthPercent <= 0.2f && !hurtImage.activeSelf)
        {
            // For example maxHealth 10 and health 2 gives a ratio of 0.2, which shows the warning
            // image.
            hurtImage.SetActive(true);

        }
    }

    public void HideHurtImage()
    {
        hurtImage.SetActive(false);
    }
    public void UseHealthItem(float value)
    {
        health = Mathf.Clamp(health + value, 0, maxHealth);
        float healthPercent = health / maxHealth;
        healthBar.UpdateHealth(health, maxHealth);
        if(healthPercent > 0.2f)
        {
            hurtImage.SetActive(false);
        }

        healthUpEffect.SetActive(true);
        // The effect stays visible for 2 seconds.
        Invoke("DisableHealthUpEffect", 2);

        powerUpSound.Play();
    }

    void OnCollisionEnter(Collision collision)
    {
        GameObject ent = collision.gameObject;
        if (ent.tag == "boss")
        {
            Die();
        }
        else if (ent.tag == "enemy" || ent.tag == "enemy_in_ground")
        {
            // The enemy deals its CollisionAttack value, and then takes 1000 damage itself.
            BeAttacked(ent.GetComponent<CollisionAttack>().attack);
            ent.GetComponent<EnemyHealth>().BeAttacked(1000);
        }
    }

    private void Die()
    {
        Instantiate(explosion, transform.position, explosion.transform.rotation);
        gameObject.SetActive(false);
        GameController.DoAfterPlayerDie();
    }
    private void DisableHealthUpEffect()
    {
        healthUpEffect.SetActive(false);
    }
}
