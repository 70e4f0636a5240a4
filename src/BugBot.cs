/*
 * Moves an enemy left until x reaches 5, then bounces between y 4 and -4 with a single bool for
 * direction. A random roll each step can flip that bool early.
 */
using UnityEngine;

public class BugBot : MonoBehaviour {
	public float speed;
	private Rigidbody rb;
	private bool isGoingUp;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
	}
	
	void FixedUpdate () {
		if(rb.transform.position.x > 5)
		{
			rb.velocity = Vector3.zero;
			rb.MovePosition(rb.position + speed * Time.fixedDeltaTime * Vector3.left);
		}
		else if(isGoingUp)
		{
			if(rb.transform.position.y < 4.0f)
			{
				rb.velocity = Vector3.zero;
				rb.MovePosition(rb.position + speed * Time.fixedDeltaTime * Vector3.up);

				RandomStateWhileUpOrDown();
			}
			else
			{
				isGoingUp = false;
			}
		}
		else
		{
			if(rb.transform.position.y > -4)
			{
				rb.velocity = Vector3.zero;
				rb.MovePosition(rb.position + speed * Time.fixedDeltaTime * Vector3.down);

				RandomStateWhileUpOrDown();
			}
			else
			{
				isGoingUp = true;
			}
		}
	}

	//上下移動中のランダムな移動
	void RandomStateWhileUpOrDown()
	{
		//低確率で上下逆に移動
		int r = Random.Range(0, 100);
		// Random.Range(0, 100) yields 0..99, so each step has a 1 in 100 chance to reverse.
		if (r == 0)
		{
			isGoingUp = !isGoingUp;
		}
	}
}
