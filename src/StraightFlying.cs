using UnityEngine;

//the flying enemy flies to the left
//according to a set up speed
public class StraightFlying : MonoBehaviour {

	public float speed;
	
	private Rigidbody rigidBody;
	
	void Start () {
		rigidBody = GetComponent<Rigidbody> ();
	}
	
	void FixedUpdate () {
		// Moving through the rigidbody each physics step keeps the motion visible to collisions.
		rigidBody.MovePosition (rigidBody.position + speed * Time.fixedDeltaTime * Vector3.left);
	}
}
