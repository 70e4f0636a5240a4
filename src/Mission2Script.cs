/*
 * Runs mission two as fourteen wave levels, picking on each physics tick the step for the current
 * wave.Level; other levels run nothing.
 */
using UnityEngine;

public class Mission2Script : MissionScript {

	void FixedUpdate () {
		switch (wave.Level) {
		case 0:
			UpdateWave(enemyCreatingPoints[0], 3);
			break;
		case 1:
			UpdateWave(0);
			break;
		case 2:
			UpdateWave(enemyCreatingPoints[1], 12);
			break;
		case 3:
			UpdateWave(enemyCreatingPoints[0], 2);
			break;
		
		case 4:
			// Creating point three is used only with a count of one and true, at levels four and
			// ten.
			UpdateWave(enemyCreatingPoints[3], 1, true);
			break;
		
		case 5:
			UpdateWave(enemyCreatingPoints[1], 16);
			break;
		
		case 6:
			UpdateWave(enemyCreatingPoints[2], 1);
			break;
		
		case 7:
			UpdateWave(0);
			break;
		
		case 8:
			UpdateWave(1);
			break;

		case 9:
			UpdateWave(enemyCreatingPoints[1], 6);
			break;
		
		case 10:
			UpdateWave(enemyCreatingPoints[3], 1, true);
			break;

		case 11:
			UpdateWave(enemyCreatingPoints[2], 3);
			break;

		case 12:
			// Level twelve runs the pre-final step before the final wave at thirteen.
			UpdatePreFinalWave();
			break;
		case 13: //final wave
			UpdateFinalWave();
			break;
		}
	}
}
