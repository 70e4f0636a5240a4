/*
 * Moves a dragon left until x reaches 5, then patrols between y 4 and -4, reversing early with a 1
 * in 100 chance each physics step. A repeating timer breathes fire by playing the Attack
 * animation, activating the fire object and playing its sound.
 */
using UnityEngine;

public class Dragon2 : MonoBehaviour
{
  public float speed;
  public float fireRate;
  public AudioSource fireSound;
  public GameObject fire;
  private Rigidbody rb;
  private Animator animator;

  //上移動中、下移動中の状態
  enum State{
    UP,
    DOWN,
  }
  private State state;

	// Use this for initialization
	void Start () {
    rb = GetComponent<Rigidbody>();
    animator = GetComponent<Animator>();
    
    // Calls Fire by name 2 s after start and then every fireRate seconds, independently of
    // movement.
    InvokeRepeating("Fire", 2, fireRate);
	}
	
	void FixedUpdate () {
    if (rb.transform.position.x > 5)
    {
      // Clearing velocity first leaves MovePosition as the only thing moving the body.
      rb.velocity = Vector3.zero;
      rb.MovePosition(rb.position + speed * Time.fixedDeltaTime * Vector3.left);
    }
    else
    {
      UpdateUpDown();
    }
	}

  //上下移動の更新
  void UpdateUpDown()
  {
    if(state == State.UP)
    {
      //だんだん上へ
      if (rb.transform.position.y < 4.0f)
      {
        rb.velocity = Vector3.zero;
        rb.MovePosition(rb.position + speed * Time.fixedDeltaTime * Vector3.up);

        RandomStateWhileUpOrDown();
      }
      else
      {
        state = State.DOWN;
      }
    }
    else if(state == State.DOWN)
    {
      //だんだん下へ
      if (rb.transform.position.y > -4)
      {
        rb.velocity = Vector3.zero;
        rb.MovePosition(rb.position + speed * Time.fixedDeltaTime * Vector3.down);

        RandomStateWhileUpOrDown();
      }
      else
      {
        state = State.UP;
      }
    }
  }

  //上移動中、下移動中のランダムな移動
  void RandomStateWhileUpOrDown()
  {
    //低確率で反対方向に移動
    int r = Random.Range(0, 100);
    // Random.Range(0, 100) yields 0..99, so a 0 (1 in 100) flips the direction.
    if (r == 0)
    {
      if (state == State.UP)
      {
        state = State.DOWN;
      }
      else
      {
        state = State.UP;
      }
    }
  }

  //火を吐く
  void Fire()
  {
    animator.SetTrigger("Attack");
    fire.SetActive(true);
    fireSound.Play();
  }
}
