/*
 * Drives a boss through a state machine that advances once per physics step. It starts in
 * APPEARING and slides left into place. It then loops through shooting, waiting on its weapons,
 * patrolling up and down, and charging left before returning to shoot again. Every movement step
 * clears velocity and then calls Rigidbody.MovePosition. OnCollisionEnter reads the same state
 * field, so a hit reverses the vertical patrol or, during a charge, removes the obstacle. Once
 * EnemyHealth reports destruction, no state handler runs again.
 */
using UnityEngine;

public class Boss2 : MonoBehaviour
{
	public float speed;
	public EnemyWeapon weapon1;
	public EnemyWeapon weapon2;
	public EnemyWeapon weapon3;
	private Rigidbody rigidBody;
	private EnemyHealth enemyHealth;

	//状態
	enum State
  {
		APPEARING,	//登場後
		SHOTING,		//射撃
		UP,				//上へ
		DOWN,			//下へ
		FORWARD,	//前方へ
		BACK,			//後方へ
		WAITING_AFTER_SHOT,							//射撃後
		WAITING_AFTER_SHOT_SPECIALLY,		//特殊射撃後
	}
	/// <summary>
	/// Starts as APPEARING because it is the first enum member. Each transition is a plain
	/// assignment, so the next FixedUpdate runs the new handler.
	/// </summary>
	private State state;
	//射撃後の強制待機時間
	private const float SPECIAL_SHOT_WAITING_TIME = 1.0f;
	/// <summary>
	/// Grows only while in WAITING_AFTER_SHOT_SPECIALLY and is reset to 0 when that state ends, so
	/// each aimed shot gets a full wait.
	/// </summary>
	private float currentSpecialShotWaitingTime = 0;	//現在の強制待機時間を保持

	// Start is called before the first frame update
	void Start()
	{
		rigidBody = GetComponent<Rigidbody>();
		enemyHealth = GetComponent<EnemyHealth>();
	}

	// Update is called once per frame
	void Update()
	{
		
	}

	void FixedUpdate()
	{
		// Freezes movement and firing once health reports destruction, leaving state as it was.
		if (enemyHealth.IsDestroyed())
		{
			return;
		}

		switch (state)
    {
			case State.APPEARING:
				UpdateAppearing();
				break;

			case State.SHOTING:
				UpdateShooting();
				break;

			case State.WAITING_AFTER_SHOT:
				UpdateWaitingAfterShot();
				break;

			case State.WAITING_AFTER_SHOT_SPECIALLY:
				UpdateWaitingAfterShotSpecially();
				break;

			case State.UP:
				UpdateGoingUp();
				break;

			case State.DOWN:
				UpdateGoingDown();
				break;

			case State.FORWARD:
				UpdateGoingForward();
				break;

			case State.BACK:
				UpdateGoingBack();
				break;
		}
	}

	//衝突判定
	void OnCollisionEnter(Collision collision)
	{
		// During vertical patrol a hit flips direction. During a charge or return the hit object
		// is handled by DestroyObstacle. All other states ignore collisions.
		if (state == State.UP)
		{
			//上昇中
			state = State.DOWN;
		}
		else if (state == State.DOWN)
		{
			//下降中
			state = State.UP;
		}
		else if (state == State.FORWARD || state == State.BACK)
		{
			//前進中か後進中
			DestroyObstacle(collision.gameObject);
		}
	}

	//登場後の行動
	void UpdateAppearing()
	{
		if (rigidBody.transform.position.x > 6)
		{
			// Clearing velocity each step throws away any push left by a collision, so only
			// MovePosition moves the boss. Every movement handler repeats this.
			rigidBody.velocity = Vector3.zero;
			rigidBody.MovePosition(rigidBody.position + speed * Time.fixedDeltaTime * Vector3.left);
		}
		else
		{
			state = State.SHOTING;
		}
	}

	//射撃時の行動
	void UpdateShooting()
	{
		// The integer Random.Range excludes its upper bound, so 0..2 gives a 1 in 3 chance of the
		// aimed weapon3 shot.
		if (Random.Range(0, 3) == 0)
		{
			//一定の確率で自機狙い
			weapon3.Fire();
			state = State.WAITING_AFTER_SHOT_SPECIALLY;
		}
		else
		{
			//それ以外はランダム
			weapon1.FireRepeat(3);
			weapon2.FireRepeat(3);
			state = State.WAITING_AFTER_SHOT;
		}
	}

	//射撃後の待機
	void UpdateWaitingAfterShot()
	{
		//生成された弾がなくなったら
		if (weapon1.FinishedFiring() && weapon2.FinishedFiring())
		{
			//ランダムで上昇、下降、前進のいずれかする
			int r = Random.Range(0, 4);
			// The state holds until both weapon1 and weapon2 report FinishedFiring. Then r is
			// 0..3: 0 or 1 climbs, 2 or 3 descends.
			if (r <= 1)
			{
				//上昇
				state = State.UP;
			}
			else if (r <= 3)
			{
				//下降
				state = State.DOWN;
			}
			else if (r <= 4)
			{
				//前進
				state = State.FORWARD;
			}
		}
	}

	//自機狙い射撃後の待機
	void UpdateWaitingAfterShotSpecially()
	{
		//一定時間経過したら射撃行動に変更
		currentSpecialShotWaitingTime += Time.fixedDeltaTime;
		// With a 0.02 s fixed step this reaches 1.0 after 50 steps. It then hands over to the
		// normal wait, which still checks weapon1 and weapon2.
		if (currentSpecialShotWaitingTime >= SPECIAL_SHOT_WAITING_TIME)
		{
			currentSpecialShotWaitingTime = 0;
			state = State.WAITING_AFTER_SHOT;
		}
	}

	//上昇
	void UpdateGoingUp()
	{
		//画面中央から上部に来るまで
		if (rigidBody.transform.position.y < 2)
		{
			rigidBody.velocity = Vector3.zero;
			Vector3 pos = rigidBody.position;
			// Keeps the patrol inside x 5.5..6.5. For example, x = 7 becomes 6.5 before the upward
			// step is added.
			pos.x = Mathf.Clamp(pos.x, 5.5f, 6.5f);
			rigidBody.MovePosition(pos + speed * Time.fixedDeltaTime * Vector3.up);

			// Rolled after every step, so a random switch can end the climb before y reaches 2.
			RandomStateWhileUpOrDown();
		}
		else
		{
			state = State.DOWN;
		}
	}

	//下降
	void UpdateGoingDown()
	{
		//下部から画面中央に来るまで
		if (rigidBody.transform.position.y > -4.5f)
		{
			rigidBody.velocity = Vector3.zero;
			Vector3 pos = rigidBody.position;
			pos.x = Mathf.Clamp(pos.x, 5.5f, 6.5f);
			rigidBody.MovePosition(pos + speed * Time.fixedDeltaTime * Vector3.down);

			RandomStateWhileUpOrDown();
		}
		else
		{
			state = State.UP;
		}
	}

	//前進
	void UpdateGoingForward()
	{
		//一定距離進んだら後進に変更
		if (rigidBody.position.x > -5)
		{
			rigidBody.velocity = Vector3.zero;
			// Charges at three times speed until x reaches -5. BACK then returns at twice speed
			// until x reaches 6 and shooting starts again.
			rigidBody.MovePosition(rigidBody.position + 3 * speed * Time.fixedDeltaTime * Vector3.left);
		}
		else
		{
			state = State.BACK;
		}
	}

	//後進
	void UpdateGoingBack()
	{
		//一定距離後退したら射撃に変更
		if (rigidBody.position.x < 6)
		{
			rigidBody.velocity = Vector3.zero;
			rigidBody.MovePosition(rigidBody.position + 2 * speed * Time.fixedDeltaTime * Vector3.right);
		}
		else
		{
			state = State.SHOTING;
		}
	}

	//上下方向移動中のランダムな移動
	void RandomStateWhileUpOrDown()
	{
		// r is 0..699. A 0 (1 in 700) starts a charge, 1..10 (10 in 700) starts shooting, and
		// anything else keeps the current direction.
		int r = Random.Range(0, 700);
		if (r == 0)
		{
			//たまに前進
			state = State.FORWARD;
		}
		else if (r <= 10)
		{
			//たまに射撃
			state = State.SHOTING;
		}
	}

	//障害物を破壊する
	void DestroyObstacle(GameObject obstacle)
	{
		// Enemies of both tags take 1000 damage, which needs an EnemyHealth on the hit object. The
		// player is left alone. Ground items go through BackgroundItem.Destroy, and any other tag
		// is destroyed outright.
		if (obstacle.tag == "enemy" || obstacle.tag == "enemy_in_ground")
		{
			//敵はダメージ
			obstacle.GetComponent<EnemyHealth>().BeAttacked(1000);
		}
		else if (obstacle.tag == "Player")
		{
			//自機は攻撃しない
			return;
		}
		else if (obstacle.tag == "ground_item")
		{
			//地上アイテム
			obstacle.GetComponent<BackgroundItem>().Destroy();
		}
		else
		{
			Destroy(obstacle);
		}
	}
}
