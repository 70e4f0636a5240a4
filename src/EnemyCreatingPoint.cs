/*
 * Spawns copies of enemy at this point, optionally at a random y between minHeight and maxHeight.
 * Create starts repeated spawning and Cancel stops it. CreateAEnemy spawns once.
 */
using UnityEngine;

public class EnemyCreatingPoint : MonoBehaviour {
	public GameObject enemy;
	public float time;
	public float repeatRate;
	public bool rangdomHeight;  //敵の高さをランダムにするか
	public float minHeight = -4;  //下の高さ制限
	public float maxHeight = 4;   //上の高さ制限

	//生成した数のカウント
	public int Count
	{
		get; set;
	}

	// Use this for initialization
	void Start () {
	}
	
	void CreateEnemy()
	{
		GameObject newEnemy = Instantiate(enemy, transform.position, enemy.transform.rotation);
		if (rangdomHeight)
		{
			newEnemy.transform.position = new Vector3(newEnemy.transform.position.x, Random.Range(minHeight, maxHeight), newEnemy.transform.position.z);
		}
		// Only timed spawns increase Count. CreateAEnemy leaves it unchanged.
		Count++;
	}

	public void Create()
	{
		// The first spawn comes after time seconds, then one every repeatRate seconds until
		// Cancel.
		InvokeRepeating("CreateEnemy", time, repeatRate);
	}

	public void Cancel()
	{
		CancelInvoke("CreateEnemy");
	}

	public void CreateAEnemy()
	{
		GameObject newEnemy = Instantiate(enemy, transform.position, enemy.transform.rotation);
		if (rangdomHeight)
		{
			newEnemy.transform.position = new Vector3(newEnemy.transform.position.x, Random.Range(minHeight, maxHeight), newEnemy.transform.position.z);
		}
	}
}
