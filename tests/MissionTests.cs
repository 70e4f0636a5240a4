using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MissionTests
{
    static bool Playing(string sound) => Game.Find(sound).GetComponent<AudioSource>().isPlaying;

    static PlayerWeaponManager Weapons => Game.Player.GetComponentInChildren<PlayerWeaponManager>();

    [Fact]
    public void PlayerMovesAtItsSpeedInsideItsBoundary()
    {
        Game.StartQuiet("Mission1");
        Input.Press("Horizontal");
        Engine.Step(10);
        Assert.Equal(-4.4f, Game.Player.transform.position.x, 3);

        Input.Press("Vertical", -1);
        Engine.Step(100);
        Input.Release("Horizontal");
        Input.Release("Vertical");
        Engine.Step();
        // 100 frames moving right and down pin the player in the bottom right corner of its
        // boundary.
        Assert.Equal("(8.00, -4.50, 0.00)", Game.Player.transform.position.ToString());

        Input.SetTouch(100, 100);
        Engine.Step();
        Input.SetTouch(90, 110);
        Engine.Step();
        Input.Untouch();
        // Moving the touch from (100, 100) to (90, 110) moves the player from (8, -4.5) by (-0.13,
        // +0.13).
        Assert.Equal("(7.87, -4.37, 0.00)", Game.Player.transform.position.ToString());
    }

    [Fact]
    public void WeaponsFireAtTheirRateAndSpendMana()
    {
        // Bolt level 1 fires Bolt2 and special bolt level 2 fires SpecialBolt3: one prefab above
        // the level.
        Game.StartQuiet("Mission1", ("bolt_level", 1), ("special_bolt_level", 2));
        Input.Press("Fire1");
        Engine.Step(5);
        // The first bolt comes within 5 frames and the second by frame 12; no Bolt1 is ever fired.
        Assert.Equal(1, Game.Count("Bolt2"));
        Engine.Step(7);
        Assert.Equal(2, Game.Count("Bolt2"));
        Assert.Equal(0, Game.Count("Bolt1"));
        Input.Release("Fire1");

        Input.Press("Fire2");
        Engine.Step(30);
        Assert.Equal(1, Game.Count("SpecialBolt3"));
        // One special bolt in 30 frames leaves 5.58 of the 20 mana.
        Assert.Equal(5.58f, Weapons.mana, 3);
        Input.Release("Fire2");
        // 800 frames without firing refill the mana to 20.
        Engine.Step(800);
        Assert.Equal(20, Weapons.mana);
        Assert.Equal("20.0 / 20.0", Game.Find("ManaBar").transform.Find("TextValue").GetComponent<Text>().text);

        for (int i = 0; i < 2; i++)
        {
            // Each bullet item is spawned at the player's height, ahead of it, so it is picked up
            // within 5 frames.
            Game.Spawn(Game.Mission.magicItemCreatingPoint.bulletItem, -5, Game.Player.transform.position.y);
            Engine.Step(5);
        }
        Assert.True(Playing("UpgradeBoltSound"));
        Game.Tap("Fire1");
        // After the two items, one Fire1 tap fires Bolt3 instead of Bolt2.
        Assert.Equal(1, Game.Count("Bolt3"));
    }

    [Fact]
    public void OnATelevisionTheNormalWeaponFiresByItself()
    {
        AndroidJavaObject.television = true;
        try
        {
            Game.StartQuiet("Mission1");
            Engine.Step(5);
            // With no input, a Bolt1 is fired within 5 frames.
            Assert.Equal(1, Game.Count("Bolt1"));
            Game.Tap("Fire1");
            // On a television, Fire1 fires the special bolt.
            Assert.Equal(1, Game.Count("SpecialBolt1"));
        }
        finally
        {
            AndroidJavaObject.television = false;
        }
    }

    [Fact]
    public void BoltsHurtEnemiesWhichDieForCoins()
    {
        Game.StartQuiet("Mission2");
        GameObject strong = Game.Spawn(Game.Mission.enemyCreatingPoints[3].enemy, 8, 0);
        EnemyHealth health = strong.GetComponent<EnemyHealth>();
        GameObject smoke = strong.transform.Find("Smoke").gameObject;
        // The enemy's AudioSource plays once it has been hurt.
        Game.Play(() => health.health < 10);
        Assert.True(strong.GetComponent<AudioSource>().isPlaying);
        Game.Play(() => smoke.activeSelf);
        // The smoke appears while the enemy still has 1 to 3 health left.
        Assert.InRange(health.health, 1, 3);
        Game.Play(() => !strong);
        // The kill is worth 5 coins, shown as "+5" together with one explosion.
        Assert.Equal("0005", Game.Text("CoinAmount"));
        Assert.Equal("+5", Game.Text("Coin"));
        Assert.Equal(1, Game.Count("Explosion"));
        Engine.Step(50);
        // The "+5" coin is removed within 50 frames (1 s).
        Assert.Null(Game.Find("Coin"));

        Game.Shoot(1);
        // One enemy shot costs 1 health, leaving 9.
        Assert.Equal(9, Game.Health);
        GameObject rammer = Game.Spawn(Game.Mission.enemyCreatingPoints[1].enemy, Game.Player.transform.position.x + 1.5f, Game.Player.transform.position.y);
        Engine.Step(5);
        // A rammer hitting the player costs 2 health (9 → 7), dies, and adds 10 coins (5 → 15).
        Assert.Equal(7, Game.Health);
        Assert.False(rammer);
        Assert.Equal("0015", Game.Text("CoinAmount"));

        GameObject flyer = Game.Spawn(Game.Mission.enemyCreatingPoints[1].enemy, 10, 4);
        Engine.Step(140);
        // Spawned away from the player, the same enemy is still there after 140 frames and gone by
        // 160.
        Assert.True(flyer);
        Engine.Step(20);
        Assert.False(flyer);
    }

    [Fact]
    public void PlayerBoltsStopEnemyBoltsAndABossRamKills()
    {
        // 1000 health keeps enemy hits from ending this test.
        Game.StartQuiet("Mission1", ("health", 1000));
        GameObject shot = Game.Mission.enemyCreatingPoints[1].enemy.GetComponentInChildren<EnemyWeapon>().shot;
        GameObject enemyBolt = Game.Spawn(shot, 0, 0);
        Input.Press("Fire1");
        Engine.Step(50);
        Input.Release("Fire1");
        // Holding Fire1 for 50 frames destroys the enemy bolt before it reaches the player.
        Assert.False(enemyBolt);
        Assert.Equal(1000, Game.Health);

        GameObject boss = Game.Mission.boss;
        boss.transform.position = Game.Player.transform.position;
        boss.SetActive(true);
        Engine.Step();
        // The boss ramming the player kills it at once, even at 1000 health, and the first death
        // offers the ad.
        Assert.Null(Game.Player);
        Assert.NotNull(Game.Find("AdMenu"));
    }

    [Fact]
    public void EnemyFireHurtsWhileItTouches()
    {
        Game.StartQuiet("Mission5");
        GameObject dragon = Game.Spawn(Game.Mission.enemyCreatingPoints[0].enemy, -5, 0);
        GameObject fire = dragon.transform.Find("Fire").gameObject;
        // The player does not fire, so the dragon lives to breathe fire on it.
        Game.Play(() => fire.activeSelf, false);
        Assert.True(Playing("FireSound"));
        Game.Play(() => !fire.activeSelf, false);
        // About 3 health is lost while the fire touches the player (10 → about 7).
        Assert.InRange(Game.Health, 6.9f, 7.1f);
        Engine.Step(20);
        // Once the fire is out, 20 more frames cost no health.
        Assert.InRange(Game.Health, 6.9f, 7.1f);
    }

    [Fact]
    public void Mission1RunsItsWavesInOrderToTheBoss()
    {
        // Not quiet: the waves run as in play.
        Game.Start("Mission1", ("health", 1000));
        Game.Play(() => Game.Find("Spaceship1"));
        // The first wave brings one Spaceship1.
        Assert.Single(GameObject.FindGameObjectsWithTag("enemy"));

        Game.Play(() => Playing("WarningSound"));
        // The warning sounds only after every enemy is gone, and the background music keeps
        // playing until the boss comes.
        Assert.Empty(GameObject.FindGameObjectsWithTag("enemy"));
        Assert.True(Playing("BackgroundMusic"));
        Game.Play(() => Game.Find("BugBotBoss"));
        Assert.False(Playing("WarningSound"));
        Assert.False(Playing("BackgroundMusic"));
        Assert.True(Playing("BossMusic"));

        // The tank items present when the boss arrives are kept to compare against.
        GameObject[] tanks = Engine.Objects.Where(g => g.name == "TankItem").ToArray();
        Engine.Step(500);
        Assert.NotEqual(0, Game.Count("GroundItem"));
        // Ground items are still made but no new TankItem, as with the creating point's no-enemy
        // mode.
        Assert.All(Engine.Objects.Where(g => g.name == "TankItem"), tank => Assert.Contains(tank, tanks));
    }

    [Fact]
    public void Mission3StopsItsSpiderWebBeforeTheBoss()
    {
        Game.Start("Mission3", ("health", 1000), ("bolt_level", 2));
        Game.Play(() => Game.Find("SpiderWeb"));
        // The web arrives with the warning, and no ground items are left.
        Assert.True(Playing("WarningSound"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("ground_item"));

        Game.Play(() => Game.Find("Boss3"));
        Transform web = Game.Find("SpiderWeb").transform;
        // The web stops at x between -0.2 and 0 and holds there; the city stops scrolling too.
        Assert.InRange(web.position.x, -0.2f, 0);
        Vector3 city = Game.Find("City1").transform.position;
        Engine.Step(50);
        Assert.InRange(web.position.x, -0.2f, 0);
        Assert.Equal(city.x, Game.Find("City1").transform.position.x);
    }

    [Theory]
    [InlineData("Mission2", "Spaceship3", "UpDownFlying")]
    [InlineData("Mission4", "StraightFlying", "Spaceship3")]
    [InlineData("Mission5", "DragonBody", "Dragon2")]
    public void FirstWavesComeOneAfterTheOther(string mission, string first, string second)
    {
        Game.Start(mission, ("health", 1000));
        Game.Play(() => Game.Find(first));
        Game.Play(() => Game.Find(second));
        // When the second wave appears, every enemy left belongs to it, so the first wave is over.
        Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("enemy"), g => g.name != second);
    }

    [Theory]
    [InlineData("Mission1")]
    [InlineData("Mission2")]
    [InlineData("Mission3")]
    [InlineData("Mission4")]
    [InlineData("Mission5")]
    public void BossAppearsShootsMovesAndDies(string mission)
    {
        Game.StartQuiet(mission, ("health", 1000), ("bolt_level", 2));
        GameObject boss = Game.Mission.boss;
        boss.SetActive(true);
        bool shot = false;
        // 300 frames are 6 s, time enough for the boss to shoot at least once.
        for (int i = 0; i < 300; i++)
        {
            Engine.Step();
            shot |= Engine.Objects.Any(g => g.name == "EnemyBolt" || g.name == "Fire");
        }
        Assert.True(shot);
        // The boss stays within x -5 to 6.5 and has moved away from y 0.
        Assert.InRange(boss.transform.position.x, -5, 6.5f);
        Assert.NotEqual(0, boss.transform.position.y);
        Assert.NotNull(Game.Find("BossHealthBar"));

        Game.Play(() => boss.tag == "Finish");
        // The dead boss stays for 99 more frames and is removed by frame 101; only then does the
        // mission count as won.
        Engine.Step(99);
        Assert.True(boss);
        Assert.False(GameController.IsWin());
        Engine.Step(2);
        Assert.False(boss);
        Assert.True(GameController.IsWin());
    }

    [Fact]
    public void PlayerHealthFallsHealsAndEnds()
    {
        Game.StartQuiet("Mission1", ("health", 5));
        Game.Shoot(1);
        // One shot: 5 → 4 health, a bar fill of 4 / 5 = 0.8; the hurt image does not show yet.
        Assert.Equal(4, Game.Health);
        Transform bar = Game.Find("HealthBar").transform;
        Assert.Equal(0.8f, bar.Find("Value").GetComponent<Image>().fillAmount, 3);
        Assert.Equal("4.0 / 5.0", bar.Find("TextValue").GetComponent<Text>().text);
        Assert.Null(Game.Find("HurtImage"));

        // Three more shots leave 1 health; the hurt image then shows and changes colour every
        // frame.
        Game.Shoot(3);
        Image hurt = Game.Find("HurtImage").GetComponent<Image>();
        Color colour = hurt.color;
        Engine.Step();
        Assert.NotEqual(colour, hurt.color);

        GameObject item = Game.Mission.magicItemCreatingPoint.healthItem;
        Game.Spawn(item, -5, 0);
        Engine.Step(5);
        // A health item heals 3 (1 → 4) and hides the hurt image.
        Assert.Equal(4, Game.Health);
        Assert.Null(Game.Find("HurtImage"));
        Assert.NotNull(Game.Find("HealthUpEffect"));
        Engine.Step(100);
        Assert.Null(Game.Find("HealthUpEffect"));
        Game.Spawn(item, -5, 0);
        Engine.Step(5);
        // The second item would give 4 + 3 = 7, but health stops at the maximum of 5.
        Assert.Equal(5, Game.Health);

        Game.Shoot(5);
        Assert.Null(Game.Player);
        // Five shots kill the player, with one explosion.
        Assert.Equal(1, Game.Count("Explosion"));
    }

    [Fact]
    public void MagicItemsComeByThePlayersNeeds()
    {
        Game.StartQuiet("Mission1");
        MagicItemCreatingPoint point = Game.Mission.magicItemCreatingPoint;
        // At full health and mana, every one of 20 items is a bullet item.
        for (int i = 0; i < 20; i++) point.Create();
        Assert.Equal(20, Game.Count("BulletItem"));

        // Once health (shot four times) and mana (one special bolt) are down, health and mana
        // items come too.
        Game.Shoot(4);
        Game.Tap("Fire2");
        for (int i = 0; i < 20; i++) point.Create();
        Assert.NotEqual(0, Game.Count("HealthItem"));
        Assert.NotEqual(0, Game.Count("ManaItem"));

        Game.Spawn(point.manaItem, -5, 0);
        Engine.Step(5);
        // A mana item fills the mana back to 20.
        Assert.Equal(20, Weapons.mana);
        Assert.NotNull(Game.Find("ManaUpEffect"));
    }

    [Fact]
    public void FirstDeathOffersTheAdThatBringsThePlayerBack()
    {
        Game.StartQuiet("Mission1", ("health", 1), ("all_coin_amount", 7));
        Game.Spawn(Game.Mission.enemyCreatingPoints[0].enemy, -4.5f, 0);
        // The enemy spawned next to the player kills it at 1 health within 5 frames.
        Engine.Step(5);
        Assert.Null(Game.Player);
        Assert.NotNull(Game.Find("AdMenu"));
        Assert.Null(Game.Find("Pause"));
        Assert.False(Playing("BackgroundMusic"));

        Game.Click("Watch");
        Assert.Equal(1, Game.Health);
        Assert.True(Playing("BackgroundMusic"));
        Assert.NotNull(Game.Find("Pause"));
        Game.Shoot(1);
        // For a while after coming back the player takes no damage; 150 frames later a shot kills
        // it.
        Assert.Equal(1, Game.Health);
        Engine.Step(150);
        Game.Shoot(1);
        Assert.Null(Game.Player);
        // A second death offers no ad and goes straight to game over.
        Assert.Null(Game.Find("AdMenu"));
        Assert.True(Playing("GameOverMusic"));
        // The game over menu appears between 80 and 100 frames after the death.
        Engine.Step(80);
        Assert.Null(Game.Find("GameOverMenu"));
        Engine.Step(20);
        Assert.NotNull(Game.Find("GameOverMenu"));
        Assert.Equal(10, PlayerPrefs.GetInt("coin_amount_1"));
        // The mission's 10 coins are saved and added to the 7 saved before: 17.
        Assert.Equal(17, PlayerPrefs.GetInt("all_coin_amount"));
    }

    [Fact]
    public void ClosedOrUnfinishedAdEndsTheGame()
    {
        Game.StartQuiet("Mission1", ("health", 1));
        foreach (string end in new[] { "Close", "Skipped", "Failed" })
        {
            Game.Spawn(Game.Mission.enemyCreatingPoints[0].enemy, -4.5f, 0);
            Engine.Step(5);
            if (end == "Close") Game.Click("Close");
            else
            {
                Advertisement.nextResult = end == "Skipped" ? ShowResult.Skipped : ShowResult.Failed;
                Game.Click("Watch");
            }
            Assert.Null(Game.Player);
            Assert.NotNull(Game.Find("GameOverMenu"));
            Assert.True(Playing("GameOverMusic"));
            // Retry reloads Mission1, and the new scene's mission script is stopped again.
            Game.Open("Retry");
            Game.Quiet();
            Engine.Step();
        }
        // Each of the three deaths saves 10 coins: 3 × 10 = 30.
        Assert.Equal(30, PlayerPrefs.GetInt("all_coin_amount"));
        Assert.Equal("Mission1", SceneManager.GetActiveScene().name);
        Assert.NotNull(Game.Player);
    }

    [Fact]
    public void WinningSavesUnlocksAndReports()
    {
        Game.Start("HomeScene", ("health", 1000), ("bolt_level", 2));
        Game.Open("Play");
        // Reached from the home scene, so the win's menus and unlocks follow the same path as in
        // play.
        Game.Open("Mission1");
        Game.Quiet();
        Engine.Step();
        GameObject boss = Game.Mission.boss;
        boss.SetActive(true);
        Game.Play(() => boss.tag == "Finish");
        // The coins earned before the boss died, read from the display.
        int coins = int.Parse(Game.Text("CoinAmount"));
        Engine.Step(101);
        // 101 frames after the kill the rain of at least 20 coins falls, before the win menu.
        Assert.True(Game.Count("Coin") >= 20);
        Assert.Null(Game.Find("GameWinMenu"));
        Engine.Step(100);
        Assert.NotNull(Game.Find("GameWinMenu"));
        Engine.Step(200);
        // The win adds a 100 coin bonus, saved both for the mission and in the total.
        Assert.Equal((coins + 100).ToString("0000"), Game.Text("CoinAmount"));
        Assert.Equal(coins + 100, PlayerPrefs.GetInt("coin_amount_1"));
        Assert.Equal(coins + 100, PlayerPrefs.GetInt("all_coin_amount"));
        Assert.Null(Game.Player);

        Game.Open("Next");
        Engine.Step();
        Game.Click("Pause");
        Game.Click("Home");
        Engine.Step();
        Assert.Null(Game.Find("QuestionMark2"));
        // Mission2 is unlocked on the level cards.
        Assert.True(Game.Find("Mission2").GetComponent<Button>().interactable);
        Game.Open("Back");
        Engine.Step();
        Assert.Contains("achievement achievement_mission_1: 100%", Game.Printed(() => Game.Click("Achievements")));
        Assert.Contains("leaderboard leaderboard_mission_1: " + (coins + 100), Game.Printed(() => Game.Click("Leaderboard")));
    }

    [Fact]
    public void PauseStopsTimeUntilResumed()
    {
        Game.Start("Mission1", ("health", 1));
        Game.Tap("Cancel");
        // Cancel pauses: the time scale drops to 0 and the pause button is hidden.
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Game.Find("PauseMenu"));
        Assert.Null(Game.Find("Pause"));
        float time = Time.time;
        Game.Tap("Cancel");
        // A second Cancel does not resume, and the frame it runs adds no time.
        Assert.Equal(time, Time.time);
        Assert.NotNull(Game.Find("PauseMenu"));

        Game.Click("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Game.Find("PauseMenu"));
        Game.Click("Pause");
        Game.Click("Home");
        Engine.Step();
        Assert.Equal("LevelScene", SceneManager.GetActiveScene().name);
        // Going home from the pause menu sets the time scale back to 1.
        Assert.Equal(1, Time.timeScale);

        Game.Open("Mission1");
        Game.Quiet();
        Engine.Step();
        // One shot kills the player at 1 health.
        Game.Shoot(1);
        Game.Tap("Cancel");
        // After the player's death, Cancel does not pause.
        Assert.Null(Game.Find("PauseMenu"));
        Assert.Equal(1, Time.timeScale);
    }
}
