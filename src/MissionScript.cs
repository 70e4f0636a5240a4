/*
 * Base for mission scripts that run a level as a sequence of waves, each moved through the states
 * of a Wave object. BEFORE_STARTING spawns, RUNNING decides when spawning is over, and ENDED waits
 * for the field to clear before calling NextWave. Each call to one of the protected Update…
 * methods advances the current wave by at most one state. The pre-final wave plays a warning and
 * then switches to boss music, and the final wave activates the boss and waits until it is gone.
 * No wave advances while GameController reports game over.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class MissionScript : MonoBehaviour {

    public List<EnemyCreatingPoint> enemyCreatingPoints;
    public GroundItemCreatingPoint groundItemCreatingPoint;
    public MagicItemCreatingPoint magicItemCreatingPoint;
    public GameObject boss;

    protected Wave wave;


    #region UnityLifecycle

    /// <summary>
    /// wave is created here, so no Update… method may run before Start.
    /// </summary>
    protected void Start()
    {
        wave = new Wave();
    }
    #endregion


    protected void UpdateWave(EnemyCreatingPoint enemyCreatingPoint, int count, bool includeMagicItem = false)
    {
        if (wave.WaveState == Wave.State.BEFORE_STARTING)
        {
            if (includeMagicItem) magicItemCreatingPoint.Create();
            // The spawner is started once and keeps spawning until a RUNNING call sees its Count
            // reach the target.
            enemyCreatingPoint.Create();
            wave.WaveState = Wave.State.RUNNING;
        }
        else if (wave.WaveState == Wave.State.RUNNING)
        {
            // For example with count 10, the spawner is cancelled on the first call after its
            // tenth enemy. Count is reset so the same point can be reused by a later wave.
            if (enemyCreatingPoint.Count >= count)
            {
                enemyCreatingPoint.Cancel();
                enemyCreatingPoint.Count = 0;
                wave.WaveState = Wave.State.ENDED;
            }
        }
        else if (wave.WaveState == Wave.State.ENDED)
        {
            // The wave finishes only when no "enemy"-tagged object remains.
            if (GameObject.FindGameObjectsWithTag("enemy").Length == 0 && !GameController.IsGameOver())
            {
                wave.NextWave();
            }
        }
    }

    protected void UpdateWave(int patternIndex, bool includeMagicItem = false)
    {
        if (wave.WaveState == Wave.State.BEFORE_STARTING)
        {
            if (includeMagicItem) magicItemCreatingPoint.Create();
            GetComponent<EnemyPattern>().Create(patternIndex);
            wave.WaveState = Wave.State.RUNNING;
        }
        else if (wave.WaveState == Wave.State.RUNNING)
        {
            // The pattern is created in a single call, so RUNNING ends on the very next call.
            wave.WaveState = Wave.State.ENDED;
        }
        else if (wave.WaveState == Wave.State.ENDED)
        {
            if (GameObject.FindGameObjectsWithTag("enemy").Length == 0 && !GameController.IsGameOver())
            {
                wave.NextWave();
            }
        }
    }
    protected void UpdateFinalWave()
    {
        if (wave.WaveState == Wave.State.BEFORE_STARTING)
        {
            // Ground items switch to their no-enemy mode before the boss appears.
            groundItemCreatingPoint.SwitchToNoEnemyMode();
            boss.SetActive(true);
            wave.WaveState = Wave.State.RUNNING;
        }
        else if (wave.WaveState == Wave.State.RUNNING)
        {
            wave.WaveState = Wave.State.ENDED;
        }
        else if (wave.WaveState == Wave.State.ENDED)
        {
            if (GameObject.FindGameObjectsWithTag("boss").Length == 0 && !GameController.IsGameOver())
            {
                wave.NextWave();
            }
        }
    }
    protected void UpdatePreFinalWave()
    {
        if (wave.WaveState == Wave.State.BEFORE_STARTING)
        {
            magicItemCreatingPoint.Create();
            GameController.PlayWarningSound();
            wave.WaveState = Wave.State.RUNNING;
        }
        else if (wave.WaveState == Wave.State.RUNNING)
        {
            // WAITING matches no branch, so repeated calls do nothing until the Invoke fires
            // EndPreFinalWave and sets ENDED.
            wave.WaveState = Wave.State.WAITING;
            Invoke("EndPreFinalWave", 4.680f);
        }
        else if (wave.WaveState == Wave.State.ENDED)
        {
            wave.NextWave();
        }
    }
    /// <summary>
    /// Runs once from Invoke and must set ENDED, or the pre-final wave never advances.
    /// </summary>
    protected void EndPreFinalWave()
    {
        GameController.StopWarningSound();
        GameController.PlayBossBackgroundMusic();
        wave.WaveState = Wave.State.ENDED;
    }
    protected void DestroyAllGroundItems()
    {
        GameObject[] groundItems =  GameObject.FindGameObjectsWithTag("ground_item");
        foreach(GameObject groundItem in groundItems)
        {
            // Calls BackgroundItem.Destroy on each object tagged "ground_item", so each of them
            // must carry that component.
            groundItem.GetComponent<BackgroundItem>().Destroy();
        }
    }
}
