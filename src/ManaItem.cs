using UnityEngine;

public class ManaItem : MonoBehaviour {

	public float mana;
	public float speed;
	
	void Update () {
		//the constant speed translated to the left
		transform.position -= speed * Time.deltaTime * Vector3.right;
	}

	void OnTriggerEnter(Collider other) {
		//if the player collects the magic item
		if (other.gameObject.tag == "Player") {
			//add the mana to the player through the player weapon manager
			PlayerWeaponManager wpManager = other.gameObject.GetComponentInChildren<PlayerWeaponManager> ();
			wpManager.UseManaItem (mana);

			//destroy the magic item if collected
			Destroy(this.gameObject);
        }
	}
}
