using UnityEngine;

public class EnemyWeapon : MonoBehaviour {

	public GameObject shot;
	public bool autoShot;
	public float fireRate;	// Timed Interval to Fire
	public float delay;	// Delay before the first shot
	public bool randomShot;
	public int range;
	private int repeatNumber;

	void Start () {
		if(autoShot) {
			InvokeRepeating("Fire", delay, fireRate);
		}
	}
	
	public void Fire() {
		//the guns cannot shoot beyond the screen out of the player sight
		if (transform.position.x > 8) {
			return;
		}


		// Integer Random.Range excludes range, so a random shot fires with chance 1/range; range 4
		// fires about one time in four.
		if(!randomShot || Random.Range(0, range) == 0) {
			Instantiate(shot, transform.position, shot.transform.rotation);
			GetComponent<AudioSource>().Play();
		}
	}

	public void FireRepeat(int times) {
		repeatNumber = times;
		InvokeRepeating("FireRepeat", delay, fireRate);
	}

	/// <summary>
	/// repeatNumber stays 0 until FireRepeat(int) is called, so such a weapon reports finished.
	/// </summary>
	public bool FinishedFiring() {
		return repeatNumber == 0;
	}

	private void FireRepeat () {
		Fire ();
		repeatNumber--;

		if (repeatNumber <= 0) {
			CancelInvoke("FireRepeat");
		}
	}
}
