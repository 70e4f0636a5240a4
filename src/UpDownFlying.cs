using UnityEngine;

//the enemy flies to the left,
//as well as up down flying, limited to the min and max height relative to its start position
public class UpDownFlying : MonoBehaviour {

	public float speed;
	public float upDownSpeed;

	public float minHeight;
	public float maxHeight;

	private Rigidbody rb;

	private float minY;
	private float maxY;

	private bool isGoingUp = false;
	
	void Start () {
		rb = GetComponent<Rigidbody> ();

		// The bounds are offsets from the spawn height: spawned at y 2 with minHeight -1 and
		// maxHeight 1, it moves between 1 and 3.
		minY = rb.position.y + minHeight;
		maxY = rb.position.y + maxHeight;
	}

	//the flying pattern for the enemy with up down flying
	//up down flying limits to the max and min height
	void FixedUpdate () {
		Vector3 position;
		// It starts going down; the turn happens on the step that passes a bound, so it can
		// overshoot by up to one step.
		if (isGoingUp) {
			position = rb.position + upDownSpeed * Time.fixedDeltaTime * Vector3.up;
			if (position.y >= maxY) {
				isGoingUp = false;
			}
		} else {			
			position = rb.position + upDownSpeed * Time.fixedDeltaTime * Vector3.down;
			if (position.y <= minY) {
				isGoingUp = true;
			}
		}

		position += speed * Time.fixedDeltaTime * Vector3.left;
		rb.MovePosition (position);
	}

}
