/*
 * Runs mission four's seventeen wave levels, adding spiders from creating point five at levels
 * five, eight and twelve, bosses from point six at levels seven and thirteen, and clearing ground
 * items before the pre-final step.
 */
using UnityEngine;

public class Mission4Script : MissionScript {
	void FixedUpdate () {
		switch (wave.Level) {
		case 0:
			UpdateWave(enemyCreatingPoints[0], 5);
			break;
			
		case 1:
			UpdateWave(enemyCreatingPoints[1], 3);
			break;
			
		case 2:
			UpdateWave(enemyCreatingPoints[5], 4);
			break;
			
		case 3:
			UpdateWave(enemyCreatingPoints[0], 6);
			break;
			
		case 4:
			UpdateWave(enemyCreatingPoints[2], 3);
			break;
			
		case 5:
			//create the spider
			if (wave.WaveState == Wave.State.INIT) {
				// Queued while the wave is at INIT, spiders appear 1.2, 4.2 and 7.2 seconds later;
				// levels eight and twelve add a fourth at 10.2.
				Invoke ("CreateASpider", 1.2f);
				Invoke ("CreateASpider", 4.2f);
				Invoke ("CreateASpider", 7.2f);
			}

			UpdateWave(enemyCreatingPoints[3], 8);
			break;
			
		case 6:
			UpdateWave(enemyCreatingPoints[1], 4);
			break;

		case 7:
			UpdateWave(enemyCreatingPoints[6], 1, true); //boss
			break;

		case 8:
			if (wave.WaveState == Wave.State.INIT) {
				Invoke ("CreateASpider", 1.2f);
				Invoke ("CreateASpider", 4.2f);
				Invoke ("CreateASpider", 7.2f);
				Invoke ("CreateASpider", 10.2f);
			}

			UpdateWave(enemyCreatingPoints[0], 8);
			break;

		case 9:
			UpdateWave(enemyCreatingPoints[4], 3);
			break;
		case 10:
			UpdateWave(enemyCreatingPoints[2], 4);
			break;
		case 11:
			UpdateWave(enemyCreatingPoints[0], 10);
			break;
		case 12:
			if (wave.WaveState == Wave.State.INIT) {
				Invoke ("CreateASpider", 1.2f);
				Invoke ("CreateASpider", 4.2f);
				Invoke ("CreateASpider", 7.2f);
				Invoke ("CreateASpider", 10.2f);
			}

			UpdateWave(enemyCreatingPoints[1], 4);
			break;

		case 13:
			UpdateWave(enemyCreatingPoints[6], 1, true); //boss
			break;

		case 14:
			UpdateWave(enemyCreatingPoints[0], 10);
			break;

		case 15:
			if (wave.WaveState == Wave.State.INIT) {
				// Ground items are destroyed on the INIT tick, before UpdatePreFinalWave runs.
				DestroyAllGroundItems();
			}				

			UpdatePreFinalWave();
			break;

		case 16:
			UpdateFinalWave();
			break;
		}
	}

	private void CreateASpider() {
		// Point five also feeds the regular wave at level two.
		enemyCreatingPoints [5].CreateAEnemy ();
	}
}
