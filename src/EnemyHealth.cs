/*
 * Tracks an enemy's health and health bar; at zero it spawns an explosion and awards coins, or for
 * a boss ends the mission two seconds later.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour {

	public float health;

	public GameObject explosion;
	public GameObject smoke;
	public AudioSource impactSound;
	public GameObject healthBar;

	public int coin;

	private float maxHealth;

	void Start() {
		// The inspector value of health becomes the maximum; with 100, smoke shows once a hit
		// leaves 30 or less.
		maxHealth = health;

		if(healthBar) {
			healthBar.SetActive (true);
		}
	}
	
	public void BeAttacked(float attack) {
		health = Mathf.Max (0, health-attack);

		if(healthBar) {
			healthBar.GetComponent<HealthBar> ().UpdateHealth (health, maxHealth);
		}

		if (health <= 0) {
			Instantiate(explosion, transform.position, explosion.transform.rotation);

			if(this.tag == "boss") {
				this.tag = "Finish";
				Invoke("DestroyBoss", 2f);
			}
			else {
				Destroy(gameObject);
				// Destroy takes effect at frame end, so the position is still readable here.
				GameController.AddCoin(coin, transform.position);
			}
		} else if(smoke != null && !smoke.activeSelf && health <= maxHealth*0.3f) {
			//if the enemy has smoke children, and the child is not activated and enemy is under 30% health, activate the smoke child
			smoke.SetActive(true);
		}
		else {
			impactSound.Play();
		}
	}
	
	public bool IsDestroyed() {
		return health <= 0;
	}

	private void DestroyBoss() {
		Destroy (this.gameObject);
		GameController.DoAfterMissionCompleted ();
	}
}
