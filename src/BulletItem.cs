using UnityEngine;

//the item that upgrades the player's bullets once collected
public class BulletItem : MonoBehaviour {

    public float speed;

	void Update () {
		//move the item to the left, for a constant speed
		transform.position -= speed * Time.deltaTime * Vector3.right;
	}

	/// <summary>
	/// Only a collider tagged "Player" collects the item; the weapon manager is searched in the
	/// player's children, not on the player object itself.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		//when the player hit the item
		if (other.gameObject.tag == "Player") {
			//get the player weapon manager from the child of the player object
			PlayerWeaponManager wpManager = other.gameObject.GetComponentInChildren<PlayerWeaponManager> ();
			//upgrade the bullet power up
			wpManager.UpgradeBolt ();

			Destroy (this.gameObject);
		}
	}
}
