using UnityEngine;

/// <summary>
/// Runs mission five's seven wave levels, mixing dragon waves from dragon1CreatingPoint with
/// regular waves and a level that waits until no mini boss remains.
/// </summary>
public class Mission5Script : MissionScript {

	public Dragon1CreatingPoint dragon1CreatingPoint; //dragon1

	void FixedUpdate () {
		switch (wave.Level) {
		case 0:
			UpdateWaveForDragon1(3, 4f);
			break;
		
		case 1:
			UpdateWave(enemyCreatingPoints[0], 1);
			break;
		
		case 2:
			UpdateWaveForDragon1(6, 4f);
			break;
		
		case 3:
			UpdateWave(enemyCreatingPoints[0], 1, true);
			break;

		case 4:
			// Advances only when no mini_boss-tagged object remains and the game is not over.
			if(GameObject.FindGameObjectsWithTag("mini_boss").Length == 0 && !GameController.IsGameOver()) {
				wave.NextWave();
			}
			break;

		case 5:
			UpdatePreFinalWave();
			break;

		case 6:
			UpdateFinalWave();
			break;
		}
	}

	protected void UpdateWaveForDragon1(int numberDragon, float repeatRate, bool includeMagicItem = false) {
		// INIT starts the dragons and goes to RUNNING, RUNNING becomes ENDED once the point
		// reports completion, and ENDED advances when no enemy-tagged object remains.
		if (wave.WaveState == Wave.State.INIT) {
			if (includeMagicItem) {
				magicItemCreatingPoint.Create ();
			}

			dragon1CreatingPoint.Create (numberDragon, repeatRate);
			wave.WaveState = Wave.State.RUNNING;
		}
		else if (wave.WaveState == Wave.State.RUNNING) {
			if(dragon1CreatingPoint.IsCompleted()) {
				wave.WaveState = Wave.State.ENDED;
			}
		}
		else if (wave.WaveState == Wave.State.ENDED) {
			if(GameObject.FindGameObjectsWithTag("enemy").Length == 0 && !GameController.IsGameOver()) {
				wave.NextWave();
			}
		}
	}
}
