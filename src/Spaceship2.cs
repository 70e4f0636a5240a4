using UnityEngine;

public class Spaceship2 : MonoBehaviour {

	public float speed;
	public EnemyWeapon weapon;

	private Animator animator;
	
	//hash code for efficiency checking not using the strings
	private int shotStateHash = Animator.StringToHash("Base Layer.Shoot");
	private int attackForwardStateHash = Animator.StringToHash ("Base Layer.AttackForward");
	private int attackBackStateHash = Animator.StringToHash ("Base Layer.AttackBack");

	private Rigidbody rigidBody;

	private bool isShooted;
	
	void Start () {
		animator = GetComponent<Animator> ();
		rigidBody = GetComponent<Rigidbody> ();

		rigidBody.velocity = speed * Vector3.left;
	}
	
	void FixedUpdate () {
		//get the currect animator state
		AnimatorStateInfo currentBaseState = animator.GetCurrentAnimatorStateInfo (0);
		//move the spaceship2 back if the animator state is attacking back
		if (currentBaseState.fullPathHash == attackBackStateHash) {
			// Velocity is zeroed so the velocity set in Start does not add to the scripted
			// MovePosition.
			rigidBody.velocity = Vector3.zero;

			rigidBody.MovePosition (rigidBody.position + speed * Time.fixedDeltaTime * Vector3.right);
		}
		//move the spaceship forward while attacking forward
		else if (currentBaseState.fullPathHash == attackForwardStateHash) {
			// isShooted resets while attacking forward, so each later Shoot state fires again, two
			// shots each time.
			isShooted = false;
			rigidBody.velocity = Vector3.zero;

			rigidBody.MovePosition (rigidBody.position + speed * Time.fixedDeltaTime * Vector3.left);
		}
		//if the animator is in the shooting state, and the spaceship2 has not shot yet
		else if (currentBaseState.fullPathHash == shotStateHash && !isShooted) {
			weapon.FireRepeat (2);
			isShooted = true;
		}
	}
}
