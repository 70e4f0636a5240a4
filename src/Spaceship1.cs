using UnityEngine;

//the spaceship with the under propeller
public class Spaceship1 : MonoBehaviour {

	public float speed;

	private Rigidbody rigidBody;
	private float rotationTime;

	void Start () {
		rigidBody = GetComponent<Rigidbody> ();

		rotationTime = 0;
	}
	
	void FixedUpdate () {
		//translate the enemy
		rigidBody.MovePosition (rigidBody.position + speed * Time.fixedDeltaTime * Vector3.left);

		//rotate the spaceship for at most 4 seconds once it has entered the screen
		if(rotationTime <= 4) {

			//the spaceship starts rotating once it passes this x position
			if(transform.position.x <= 9) {
				Quaternion deltaRotation = Quaternion.Euler(Vector3.back * Time.fixedDeltaTime * 10);
				Quaternion newRotation = rigidBody.rotation * deltaRotation;
				rigidBody.MoveRotation(newRotation);

				rotationTime += Time.fixedDeltaTime;
			}
		}
	}
}
