/*
 * Moves the enemy left by speed units per second through its Rigidbody each physics step.
 */
using UnityEngine;

public class Spaceship3 : MonoBehaviour {

	public float speed;
	
	private Rigidbody rigidBody;
	
	void Start () {
		rigidBody = GetComponent<Rigidbody> ();
	}
	
	void FixedUpdate () {
		rigidBody.MovePosition (rigidBody.position + speed * Time.fixedDeltaTime * Vector3.left);
	}
}
