using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

//controls the state of a mission: coins, menus, music, ads and saving the results
public class GameController : MonoBehaviour {

    //the states of a mission
	private enum GameState {
		PLAYING,
		WIN,
		GAMEOVER
	}

	public CoinViewer coinViewer;
	public GameObject pauseMenu;
	public GameObject pauseButton;
	public GameObject gameOverMenu;
	public GameObject gameWinMenu;
	public GameObject adMenu;

	public GameObject player;
	public string nextMission;
	public int coinReward = 100;

	//singleton
	private static GameController instance;

	public AudioSource backgroundMusic;
	public AudioSource warningSound;
	public AudioSource bossBackgroundMusic;
	public AudioSource gameOverMusic;

	public int level;

	private CoinCreator coinCreator;

	private int coinAmount;
	private int finalCoin;

	private GameState gameState;

	private SceneLoader sceneLoader;

	private bool isShowAd;

	/// <summary>
	/// Awake sets the static instance, so the static methods work only after this object has woken;
	/// the last one to wake replaces it.
	/// </summary>
	void Awake() {
		instance = this;
		coinCreator = GetComponent<CoinCreator>();
		gameState = GameState.PLAYING;
		sceneLoader = GetComponent<SceneLoader>();
	}

	void Update() {
		//pause the game if the escape is pressed, and the back button
		if(Input.GetButtonDown("Cancel") && !pauseMenu.activeSelf && gameState == GameState.PLAYING) {
			Pause();
		}		
	}

	public static void AddCoin(int value, Vector3 position) {
		//add a certain amount of the coin
		instance.coinAmount += value;
		instance.coinCreator.Create (value, position);

		//update the amount
		instance.coinViewer.UpdateCoinAmount (instance.coinAmount);
	}

	public static void DoAfterPlayerDie() {
		//change the game state of the game once the game is over
		instance.gameState = GameState.GAMEOVER;

		//stop the game sounds
		instance.backgroundMusic.Stop ();
		instance.bossBackgroundMusic.Stop ();

		// isShowAd is set and never cleared here, so a second death in the same scene goes
		// straight to game over.
		if (! instance.isShowAd && Advertisement.IsReady("rewardedVideo")) {
            //offer the rewarded ad once per mission
			instance.isShowAd = true;
			instance.pauseButton.SetActive(false);
			instance.adMenu.SetActive(true);
		} else {
			//if the ad could not be shown, show the game over menu
			instance.gameOverMusic.Play();
            // Invoke finds the method by name, so renaming ShowGameOverMenu breaks this call.
            instance.Invoke("ShowGameOverMenu", 2);

            // When the ad is offered instead, saving waits for CloseAdMenu; a finished ad resumes
            // play without saving.
            instance.finalCoin = instance.coinAmount;
			instance.SaveMissionCoinAmount();
		}
	}

	public static void DoAfterMissionCompleted() {
		//the game is won once the mission is done

		instance.gameState = GameState.WIN;
		instance.coinCreator.CreateRainCoin ();
		// RewardCoin counts up to this: with 340 coins and coinReward 100, it adds 1 coin every
		// 0.05 s up to 440, about 5 seconds.
		instance.finalCoin = instance.coinAmount + instance.coinReward;
		instance.InvokeRepeating ("RewardCoin", 0f, 0.05f);


		instance.Invoke("ShowGameWinMenu", 2);

		instance.player.GetComponent<PlayerHealth>().HideHurtImage();
		// Saving uses finalCoin, which already includes the reward while the displayed amount is
		// still counting up.
		instance.SaveMissionCoinAmount();

		//if the mission is done, the next mission is unlocked
		instance.ActivateNextMission();


		//if the player is logged in to the social platform, report the mission achievement
		if (Social.localUser.authenticated) {
			
			// 100.0 reports the mission achievement as fully complete.
			Social.ReportProgress(DataKey.GetAchievementKey(instance.level), 100.0, (bool success) => {
				//handle success or failure
				return;
			});
		}
	}

	public static bool IsGameOver() {
		return instance.gameState == GameState.GAMEOVER;
	}

	public static bool IsWin() {
		return instance.gameState == GameState.WIN;
	}

	//pause the game if the menu button clicked or on pressing escape or back button
	public void Pause() {
		//stop the game time
		Time.timeScale = 0;

		//show the pause menu and hide the pause button
		pauseMenu.SetActive (true);
		pauseButton.SetActive (false);
	}

	//the game continues again if the resume button is clicked
	public void Resume() {
		Time.timeScale = 1;
		pauseMenu.SetActive (false);
		pauseButton.SetActive (true);
	}

	//reload the scene if the player wants to retry the mission
	public void Retry() {
		// Reloading the scene recreates this controller, which resets coins and the ad flag.
		sceneLoader.LoadScene (SceneManager.GetActiveScene().name);
	}

	//go to next mission
	public void Next() {
		sceneLoader.LoadScene(nextMission);
	}

	//return to the mission scene
	public void ReturnLevelScene() {
		//restore the game time in case the game was paused
		Time.timeScale = 1;

		//load the level scene from the play scene
		SceneManager.LoadScene ("LevelScene");
	}

	/// <summary>
	/// A health item is needed while health is at or under 60% of maxHealth.
	/// </summary>
	public static bool NeedUsingHealthItem() {
		PlayerHealth health = instance.player.GetComponent<PlayerHealth>();
        //while the player health is at or under 60%, the player needs a health item
		return health.health/health.maxHealth <= 0.6f;
	}

	public static bool NeedUsingManaItem() {
		PlayerWeaponManager wpManager = instance.player.GetComponentInChildren<PlayerWeaponManager>();
        // A mana item is needed while mana is at or under 80% of maxMana.
        return wpManager.mana/wpManager.maxMana <= 0.8f;
	}

	public static void PlayWarningSound() {
		//play the warning while the boss comes in
		instance.warningSound.Play ();
	}

	public static void StopWarningSound() {
        instance.warningSound.Stop();
	}

	public static void PlayBossBackgroundMusic() {
        //the background music changes to the boss background music
        instance.backgroundMusic.Stop();
		instance.bossBackgroundMusic.Play();
	}

	private void ShowGameOverMenu() {
		pauseButton.SetActive (false);
		gameOverMenu.SetActive (true);
	}

	private void ShowGameWinMenu() {
		pauseButton.SetActive (false);
		gameWinMenu.SetActive (true);
	}

	private void RewardCoin() {
		//reward the amount of coin to the player when the game won, real time coin reward animation
		if (coinAmount == finalCoin) {
			CancelInvoke ("RewardCoin");
		} else {
			coinAmount += 1;
			coinViewer.UpdateCoinAmount (instance.coinAmount);
		}
	}

	private void SaveMissionCoinAmount() {
		string key = DataKey.GetCoinAmountKey (level);
		//save the best coin amount of the mission
		if (finalCoin > PlayerPrefs.GetInt (key, 0)) {
			PlayerPrefs.SetInt (key, finalCoin);
		}

		//add the coins to the total amount of all coins
		int allCoinAmount = PlayerPrefs.GetInt (DataKey.ALL_COIN_AMOUNT, 0);
		allCoinAmount += finalCoin;
		PlayerPrefs.SetInt (DataKey.ALL_COIN_AMOUNT, allCoinAmount);

		//report the score to the leader board of the mission
		if (Social.localUser.authenticated) {
			Social.ReportScore (finalCoin, DataKey.GetLeaderboardKey (level), (bool success) => {
				//handle success or failure
				return;
			});
		}
	}

	private void ActivateNextMission() {
		//activate the mission
		PlayerPrefs.SetInt (DataKey.GetMissionStateKey (level + 1), 1);
	}

	//close the ad menu if needed
	public void CloseAdMenu() {
		adMenu.SetActive (false);

		//go to the game over state directly
		instance.finalCoin = instance.coinAmount;
		instance.SaveMissionCoinAmount();

		instance.gameOverMusic.Play();
		ShowGameOverMenu();
	}

    //show the rewarded video when the ad button is clicked
	public void ShowRewardedAd() {
		adMenu.SetActive (false);

        // HandleShowResult runs when the ad closes, with Finished, Skipped or Failed.
        ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show("rewardedVideo", options);
    }

	//handle the result of the ad
	void HandleShowResult (ShowResult result) {
		switch (result) {

		// gameState returns to PLAYING so pausing works again and IsGameOver stops returning true.
		case ShowResult.Finished: 
            //the ad was watched to the end, the player continues the mission
            gameState = GameState.PLAYING;
			backgroundMusic.Play();
			// Health is reset before the player object is activated again.
			player.GetComponent<PlayerHealth>().Init();

            //stop the player from getting hurt
            player.GetComponent<Collider>().enabled = false;
			player.SetActive(true);
			
			pauseButton.SetActive(true);

            //the player can be hurt again after a few seconds
            Invoke("EnablePlayerCollider", 3);
            break;

		// Skipped and Failed both end the mission through CloseAdMenu, which saves the coins and
		// shows game over.
		case ShowResult.Skipped:
			//if the user skipped the ad
			CloseAdMenu();
			break;

		case ShowResult.Failed:
			//if the ad failed
			CloseAdMenu();
			break;
		}
	}

	private void EnablePlayerCollider() {
		player.GetComponent<Collider>().enabled = true;
	}
}
