using UnityEngine;

//a health item that refills the player's health
//when the player picks up the health item
public class HealthItem : MonoBehaviour {

	public float health;
	public float speed;
	
	void Update () {
        //move to the left at a constant speed
		transform.position -= speed * Time.deltaTime * Vector3.right;
	}

	/// <summary>
	/// Health goes to the PlayerHealth on the collider's own object, unlike the mana and bullet
	/// items, which search children.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		//if the player collects the item
		if (other.gameObject.tag == "Player") {
			//add the health to the player
			PlayerHealth playerHealth = other.gameObject.GetComponent<PlayerHealth>();
			playerHealth.UseHealthItem(health);

			//destroy the magic item if collected
			Destroy(this.gameObject);
		}
	}
}
