/*
 * Runs mission three's fourteen wave levels, queuing extra spiders from creating point three at
 * some levels, with its own pre-final step that brings in a spider web and halts the scrolling
 * once the web reaches x 0.
 */
using UnityEngine;

public class Mission3Script : MissionScript {

	public GameObject spiderWeb;
	public GameObject city1;
	public GameObject city2;

	void FixedUpdate () {
		switch (wave.Level) {
		case 0:
			UpdateWave(enemyCreatingPoints[0], 3);
			break;
			
		case 1:
			UpdateWave(enemyCreatingPoints[3], 4);
			break;
			
		case 2:
			UpdateWave(enemyCreatingPoints[1], 8);
			break;
			
		case 3:
			//create spiders along with the wave
			if (wave.WaveState == Wave.State.INIT) {
				CreateASpider ();
			}

			UpdateWave(enemyCreatingPoints[0], 3);
			break;
			
		case 4:
			UpdateWave(1);
			break;
			
		case 5:
			UpdateWave(enemyCreatingPoints[4], 1, true);
			break;
			
		case 6:
			UpdateWave(enemyCreatingPoints[3], 6);
			break;

		case 7:
			UpdateWave(enemyCreatingPoints[2], 2);
			break;

		case 8:
			if (wave.WaveState == Wave.State.INIT) {
				// Queued while the wave is at INIT; spiders then appear 1.2, 4.2 and 7.2 seconds
				// later, three seconds apart.
				Invoke ("CreateASpider", 1.2f);
				Invoke ("CreateASpider", 4.2f);
				Invoke ("CreateASpider", 7.2f);
			}

			UpdateWave(enemyCreatingPoints[1], 12);
			break;

		case 9:
			UpdateWave(enemyCreatingPoints[0], 4);
			break;
			
		case 10:
			UpdateWave(enemyCreatingPoints[4], 1, true);
			break;
			
		case 11:
			//create spiders along with the wave
			if (wave.WaveState == Wave.State.INIT) {
				Invoke ("CreateASpider", 1.2f);
				Invoke ("CreateASpider", 4.2f);
				Invoke ("CreateASpider", 7.2f);
			}

			UpdateWave(enemyCreatingPoints[1], 12);
			break;
		
		case 12:
			UpdatePreFinalWave();
			break;
		
		case 13: //final wave
			UpdateFinalWave();
			break;
		}
	}

	private void CreateASpider() {
		enemyCreatingPoints [3].CreateAEnemy ();
	}

	protected void UpdatePreFinalWave() {
		// At INIT the web, a magic item and the warning start, ground items are cleared and the
		// state moves to RUNNING.
		if(wave.WaveState == Wave.State.INIT) {
			spiderWeb.SetActive(true);
			magicItemCreatingPoint.Create();
			
			GameController.PlayWarningSound ();

			wave.WaveState = Wave.State.RUNNING;

			groundItemCreatingPoint.SwitchToNoEnemyMode ();
			DestroyAllGroundItems();
		}
		else if(wave.WaveState == Wave.State.RUNNING) {
			// WAITING matches no branch, so the 4.68 second Invoke is queued only once;
			// EndPreFinalWave runs after that delay.
			wave.WaveState = Wave.State.WAITING;
			Invoke("EndPreFinalWave", 4.68f);
		}
		else if(wave.WaveState == Wave.State.ENDED) {
			// Once ENDED, the next wave starts on the first tick the web has scrolled to x 0 or
			// less.
			if(spiderWeb.transform.position.x <= 0) {
				wave.NextWave();

				//stop the spider web and the cities from scrolling
				spiderWeb.GetComponent<BackgroundItem>().speed = 0;
				
				if(city1) {
					city1.GetComponent<BackgroundItem>().speed = 0;
				}
				
				if(city2) {
					city2.GetComponent<BackgroundItem>().speed = 0;
				}
			}
		}		
	}
}
