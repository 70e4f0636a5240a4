/*
 * Spawns a run of dragons from this point. Each head gets a random y between minHeight and
 * maxHeight. Body segments are then spawned one at a time at that same y until the dragon's length
 * is reached. Head spawning stops after numberDragon heads.
 */
using UnityEngine;

public class Dragon1CreatingPoint : MonoBehaviour
{
  public GameObject head;
  public GameObject body;
  public float minHeight = -4.0f;
  public float maxHeight = 4.0f;
  public float time;
  public float repeatRate;
  private int count = 0;
  private int dragonLength;   //ドラゴンの長さ。何体の身体が生成されるか（頭は除く）
  private Vector3 position;   //一定のy ポジションにする
  private int numberDragon;  //生成するドラゴンの数
  private int currentNumberDragon = 0;  //現在生成したドラゴンの数

  public void Create(int numberDragon, float repeatRate)
  {
    this.numberDragon = numberDragon;
    // The repeatRate parameter spaces the heads. Body segments use the field of the same name,
    // after a delay of time.
    InvokeRepeating("Create", 0.0f, repeatRate);
  }

  //ドラゴンの頭を生成する
  void Create()
  {
    GameObject dragonHead = Instantiate(head, transform.position, head.transform.rotation);
    position = new Vector3(dragonHead.transform.position.x, Random.Range(minHeight, maxHeight), dragonHead.transform.position.z);
    dragonHead.transform.position = position;

    // The integer Random.Range excludes 6, so each dragon gets 3, 4 or 5 body segments.
    dragonLength = Random.Range(3, 6);

    //body生成開始
    InvokeRepeating("CreateBody", time, repeatRate);

    //指定した数のドラゴンを作ったら生成を中止する
    currentNumberDragon++;
    if (currentNumberDragon == numberDragon)
    {
      currentNumberDragon = 0;
      CancelInvoke("Create");
    }
  }

  //身体生成（１体ずつ）
  void CreateBody()
  {
    GameObject dragonBody = Instantiate(body, transform.position, body.transform.rotation);
    // Reads the position and dragonLength set by the most recent head.
    dragonBody.transform.position = position;
    count++;
    if (count == dragonLength)
    {
      count = 0;
      CancelInvoke("CreateBody");
    }
  }

  public bool IsCompleted()
  {
    // Also true before Create(int, float) is first called, since nothing is scheduled then.
    return !IsInvoking("Create");
  }
}
