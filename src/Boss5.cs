/*
 * Moves an enemy left until x reaches 5, then patrols between y 4 and -4, with a 1 in 100 chance
 * each physics step to reverse. Independently of movement, Attack runs on a repeating timer and
 * picks either a missile volley or activating the fire object with sound.
 */
using UnityEngine;

public class Boss5 : MonoBehaviour
{
	public float speed;
  public float fireRate;
  public AudioSource fireSound;
  public GameObject fire;
  public EnemyWeapon weapon;
  private Rigidbody rb;
  private Animator animator;

  //上移動中、下移動中の状態
  enum State
  {
    UP,
    DOWN,
  }
  private State state;

  // Start is called before the first frame update
  void Start()
  {
    rb = GetComponent<Rigidbody>();
    animator = GetComponent<Animator>();
    
    // Calls Attack by name 2 s after start and then every fireRate seconds, separately from
    // FixedUpdate.
    InvokeRepeating("Attack", 2, fireRate);
  }

  void FixedUpdate()
  {
    if (rb.transform.position.x > 5)
    {
      // Clearing velocity first means only MovePosition moves the body, whatever collisions did.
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
    if (state == State.UP)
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
    // Random.Range(0, 100) yields 0..99, so only a 0, 1 in 100, flips the direction.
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

  //攻撃
  void Attack()
  {
    //低確率でミサイル発射
    if (Random.Range(0, 5) == 0)
    {
      // The integer range 0..4 gives Shot a 1 in 5 chance. The other 4 in 5 run Fire.
      Shot();
    }
    else
    {
      Fire();
    }
  }

  //火を吐く
  void Fire()
  {
    animator.SetTrigger("Fire");
    fire.SetActive(true);
    fireSound.Play();
  }

  //弾丸発射
  void Shot()
  {
    animator.SetTrigger("Attack");
    weapon.FireRepeat(1);
  }
}
