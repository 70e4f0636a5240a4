using UnityEngine;

public class Tank : MonoBehaviour {

	public EnemyWeapon weapon;

	private Rigidbody rigidBody;
	
	void Start () {
		rigidBody = GetComponent<Rigidbody> ();
		//fire repeatedly using the weapon's delay and fire rate
		InvokeRepeating("Fire", weapon.delay, weapon.fireRate); 
	}

	//add force to the tank going up
	//and create a bullet shooting from the cannon
	private void Fire() {
		rigidBody.AddForce (Vector3.up * 100);
		weapon.Fire ();
	}
}
