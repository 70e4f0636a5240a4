using UnityEngine;
using UnityEngine.UI;

//shows the coins won: the value of a killed enemy, and a rain of coins when the mission is completed
public class CoinCreator : MonoBehaviour {

	public GameObject coin;

	public void Create(int value, Vector3 position) {
		GameObject newCoin = Instantiate (coin, position, coin.transform.rotation);
		newCoin.GetComponentInChildren<Text> ().text = "+" + value;
		Destroy (newCoin, 1f);
	}

	public void CreateRainCoin() {
		for (int i = 0; i < 20; i++) {
			//the coins fall from above the screen
			Vector3 position = new Vector3 (Random.Range (-8f, 8f), Random.Range (6f, 10f), 0);
			GameObject rainCoin = Instantiate (coin, position, coin.transform.rotation);
			rainCoin.AddComponent<Rigidbody> ();
			Destroy (rainCoin, 3f);
		}
	}
}
