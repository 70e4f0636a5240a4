/*
 * Runs mission one as eleven wave levels, one switch case per value of wave.Level each physics
 * tick; any other level runs nothing.
 */
using UnityEngine;

public class Mission1Script : MissionScript {

	void FixedUpdate () {
		switch (wave.Level) {
		case 0:
			UpdateWave(enemyCreatingPoints[0], 4);
			break;

		case 1:
			UpdateWave(enemyCreatingPoints [1], 1);
			break;
		
		case 2:
			UpdateWave(enemyCreatingPoints[0], 8);
			break;
		
		case 3:
			UpdateWave(0, true);
			break;
		
		case 4:
			UpdateWave(1);
			break;
		
		case 5:
			UpdateWave(enemyCreatingPoints [0], 12);
			break;

		case 6:
			UpdateWave(0);
			break;
		
		case 7:
			UpdateWave(2);
			break;
		
		case 8:
			UpdateWave(enemyCreatingPoints [0], 8);
			break;

		case 9:
			// The last two levels run the pre-final step, then the final one.
			UpdatePreFinalWave();
			break;
		case 10:
			
			UpdateFinalWave();
			break;
		}
	}
}
