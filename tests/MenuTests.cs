/*
 * Checks the menu scenes (home, level select, upgrades) as a user drives them: typed player
 * commands, menus opening and closing, volume levels, keyboard selection, locked and unlocked
 * missions, upgrades and coin purchases. Each test begins with Game.Start or Game.Install, which
 * deletes the prefs file, so saved values from an earlier test never carry over. Because Engine,
 * PlayerPrefs and the store are static, these tests rely on the assembly running one test at a
 * time.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void PlayerReadsTypedCommands()
    {
        // Install alone, because Engine.Run starts the scene itself; the prefs are still reset and
        // the scenes registered.
        Game.Install();
        StringWriter output = new StringWriter();
        // Mission2 is locked on a fresh install, so the click opens nothing; 50 frames is as long
        // as a background load takes, and the show still lists Mission2 as a disabled button with
        // its question mark.
        Engine.Run("LevelScene", new StringReader("click Mission2\nwait 50\nshow"), output);
        string shown = output.ToString();
        Assert.StartsWith("scene LevelScene", shown);
        // A total of 0 coins is padded to five digits.
        Assert.Contains("TotalCoins (0.00, 0.00, 0.00) text \"00000\"", shown);
        Assert.Contains("Mission2 (0.00, 0.00, 0.00) button disabled", shown);
        Assert.Contains("QuestionMark2", shown);

        output = new StringWriter();
        // Once the options menu hides the main menu, Play is no active button; "fly" is no command
        // the player reads; Quit then Yes ends the run.
        Engine.Run("HomeScene", new StringReader("click Options\nclick MusicUp\nshow\nclick Play\nfly\nclick Back\nclick Quit\nclick Yes\nshow"), output);
        shown = output.ToString();
        Assert.StartsWith("scene HomeScene", shown);
        Assert.Contains("OptionsMenu (0.00, 0.00, 0.00)", shown);
        Assert.Contains("MusicUp (0.00, 0.00, 0.00) button", shown);
        // The music starts at its top level, so MusicUp leaves it at 1.00.
        Assert.Contains("BackgroundMusic (0.00, 0.00, 0.00) playing 1.00", shown);
        Assert.Contains("no active button Play", shown);
        Assert.Contains("cannot read: fly", shown);
        Assert.True(Engine.Quit);
        // Splitting on "scene " leaves one non-empty part, so the output names a scene only once;
        // the show after Yes adds no second one.
        Assert.Single(shown.Split("scene "), part => part.Length > 0);
    }

    [Fact]
    public void HomeMenusOpenAndClose()
    {
        // Each sound level is worth 0.2 of listener volume, so saved level 2 gives 0.4.
        Game.Start("HomeScene", ("sound", 2));
        Assert.Equal(0.4f, AudioListener.volume, 3);

        // Cancel on the main menu swaps it for the quit menu; No brings the main menu back.
        Game.Tap("Cancel");
        Assert.NotNull(Game.Find("QuitMenu"));
        Assert.Null(Game.Find("MainMenu"));
        Game.Click("No");
        Assert.NotNull(Game.Find("MainMenu"));

        Game.Click("Options");
        // Cancel in the options menu goes back to the main menu rather than asking to quit.
        Game.Tap("Cancel");
        Assert.Null(Game.Find("OptionsMenu"));
        Assert.NotNull(Game.Find("MainMenu"));

        Game.Click("Quit");
        Game.Click("Yes");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void VolumeSettingsMoveByStepsBetweenZeroAndOne()
    {
        Game.Start("HomeScene");
        Game.Click("Options");
        // One step down from the top: 1.00 becomes 0.80, level 4 is saved and the fifth level
        // marker disappears.
        Game.Click("MusicDown");
        Assert.Contains("BackgroundMusic (0.00, 0.00, 0.00) playing 0.80", Game.Shown());
        Assert.Null(Game.Find("MusicRatio5"));
        Assert.Equal(4, PlayerPrefs.GetInt("music"));

        Game.Click("SoundUp");
        Assert.Equal(1, AudioListener.volume);
        // SoundUp at the top changes nothing and saves nothing: the -1 default comes back because
        // the key was never written.
        Assert.Equal(-1, PlayerPrefs.GetInt("sound", -1));
        // Six presses from level 5: the fifth reaches 0 and the sixth stays there.
        for (int i = 0; i < 6; i++) Game.Click("SoundDown");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Null(Game.Find("SoundRatio1"));
        Game.Click("SoundUp");
        // The show prints the music volume times the listener volume: 0.8 × 0.2 = 0.16.
        Assert.Contains("BackgroundMusic (0.00, 0.00, 0.00) playing 0.16", Game.Shown());
        Assert.NotNull(Game.Find("SoundRatio1"));
        Assert.Null(Game.Find("SoundRatio2"));

        // Engine.Start without Install keeps the prefs file, so the restart reads back sound level
        // 1 (0.2) and music level 4.
        Engine.Start("HomeScene");
        Engine.Step();
        Assert.Equal(0.2f, AudioListener.volume, 3);
        Game.Click("Options");
        Assert.NotNull(Game.Find("MusicRatio4"));
        Assert.Null(Game.Find("MusicRatio5"));
        Assert.Null(Game.Find("SoundRatio2"));
    }

    [Fact]
    public void ArrowKeySelectsTheMenusFirstButtonEachTimeItIsShown()
    {
        Game.Start("HomeScene");
        Button play = Game.Find("Play").GetComponent<Button>();
        // No button is selected until an arrow key is pressed.
        Assert.False(play.selected);
        Game.Tap("Vertical");
        Assert.True(play.selected);

        Game.Click("Options");
        // A horizontal arrow also selects the shown menu's first button.
        Game.Tap("Horizontal");
        Assert.True(Game.Find("MusicUp").GetComponent<Button>().selected);
        Game.Click("Back");
        // Back to the main menu, the first arrow press selects Play again.
        Game.Tap("Vertical");
        Assert.True(play.selected);
    }

    [Fact]
    public void LevelCardsOpenOnlyUnlockedMissions()
    {
        // Total coins show five digits and each mission's coins four; mission_state_3 unlocks
        // Mission3 but gives it no coins, and Mission2 stays locked.
        Game.Start("LevelScene", ("all_coin_amount", 1234), ("coin_amount_1", 56), ("mission_state_3", 1));
        Assert.Equal("01234", Game.Text("TotalCoins"));
        Assert.Equal("0056", Game.Text("Coins1"));
        Assert.Equal("0000", Game.Text("Coins3"));
        Assert.Null(Game.Find("QuestionMark3"));
        Assert.NotNull(Game.Find("QuestionMark2"));
        Assert.Null(Game.Find("Detail2"));

        // Engine.Click runs no frame, so the Loading text and the hidden menu are in place at
        // once.
        Engine.Click("Mission3");
        Assert.Equal("Loading", Game.Text("Loading"));
        Assert.Null(Game.Find("Menu"));
        foreach (string text in new[] { "Loading.", "Loading..", "Loading..." })
        {
            // Each 10 frames add one dot.
            Engine.Step(10);
            Assert.Equal(text, Game.Text("Loading"));
        }
        // 30 + 19 = 49 frames after the click the old scene still runs; the 50th frame loads
        // Mission3.
        Engine.Step(19);
        Assert.Equal("LevelScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Engine.Step();
        Assert.Equal("Mission3", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void UpgradesSpendCoinsAndSaveLevels()
    {
        // From 1000 coins, the first bolt upgrade costs 200, fills 2/3 of its bar and doubles the
        // price to 400.
        Game.Start("UpgradeScene", ("all_coin_amount", 1000));
        Assert.Equal("200", Game.Text("BoltPrice"));
        Game.Click("UpgradeBolt");
        Assert.Equal("00800", Game.Text("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("bolt_level"));
        Assert.Equal(2 / 3f, Game.Find("BoltValue").GetComponent<Image>().fillAmount, 3);
        Assert.Equal("400", Game.Text("BoltPrice"));
        Game.Click("UpgradeBolt");
        Assert.Equal("00400", Game.Text("Coins"));
        // The second upgrade spends the 400 and removes the button.
        Assert.Null(Game.Find("UpgradeBolt"));

        // The health upgrade costs 250 (400 → 150) and raises health to 12.5 of 20, a fill of 12.5
        // / 20 = 0.625.
        Game.Click("UpgradeHealth");
        Assert.Equal("00150", Game.Text("Coins"));
        Assert.Equal(12.5f, PlayerPrefs.GetFloat("health"));
        Assert.Equal("12.5/20", Game.Text("HealthText"));
        Assert.Equal(0.625f, Game.Find("HealthValue").GetComponent<Image>().fillAmount, 3);

        // 150 coins do not pay for mana, so the coin buying menu opens instead, and neither the
        // coins nor the mana are saved.
        Game.Click("UpgradeMana");
        Assert.NotNull(Game.Find("CoinBuyingMenu"));
        Assert.Equal("00150", Game.Text("Coins"));
        Assert.Equal(-1, PlayerPrefs.GetFloat("mana", -1));
    }

    [Fact]
    public void CoinsCanBeBoughtOnlyWhenTheStoreAccepts()
    {
        Game.Start("UpgradeScene", ("all_coin_amount", 100));
        // With 100 coins, this upgrade too opens the coin buying menu.
        Game.Click("UpgradeSpecialBolt");
        Assert.Contains("Purchase Failure: PaymentDeclined", Game.Printed(() => Game.Click("Buy1000")));
        Assert.Equal(100, PlayerPrefs.GetInt("all_coin_amount"));

        // This accepts exactly one purchase: 100 + 5000 = 5100.
        Store.AcceptNextPurchase();
        Game.Click("Buy5000");
        Assert.Equal("05100", Game.Text("Coins"));
        Assert.Equal(5100, PlayerPrefs.GetInt("all_coin_amount"));
        // The menu is still there 49 frames after the purchase (the click's frame plus 48) and
        // gone two frames later.
        Engine.Step(48);
        Assert.NotNull(Game.Find("CoinBuyingMenu"));
        Engine.Step(2);
        Assert.Null(Game.Find("CoinBuyingMenu"));
    }
}
