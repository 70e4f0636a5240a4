/*
 * Damages the player continuously on contact and switches its own object off after timelife
 * seconds.
 */
using UnityEngine;

//ボスの攻撃の火
public class EnemyFire : MonoBehaviour
{
  public float attack;
  public float timelife; //有効時間
  private float time;

  void FixedUpdate()
  {
    //有効時間を超えたら無効に（見た目も消える）
    time += Time.fixedDeltaTime;
    if (time >= timelife)
    {
      time = 0;
      gameObject.SetActive(false);
    }
  }

  //自機が当たったらダメージ
  void OnTriggerStay(Collider other)
  {
    if (other.tag == "Player")
    {
      // Scaling by frame time makes attack a per-second damage rate while overlapping.
      other.GetComponent<PlayerHealth>().BeAttacked(attack * Time.deltaTime);
    }
  }
}
