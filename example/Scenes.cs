/*
 * Registers the scene builders with Engine by name and holds the small helpers that every builder
 * shares. Obj places a named object under a parent at a local position, and Label, Click, Sound,
 * Fill and Loader each add one component to a new Obj. Home, Levels and Upgrade build the menu
 * scenes, and Mission1 to Mission5 map to Mission with their number. A builder runs when its scene
 * loads, and its buttons call back into the scene's components or into a SceneLoader to switch
 * scenes.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's part: what the Unity scene files would hold, built in code in its plainest form.
// Art is a blank placeholder: a plain object.
public static partial class Scenes
{
    public static void Register()
    {
        Engine.Register("HomeScene", Home);
        Engine.Register("LevelScene", Levels);
        Engine.Register("UpgradeScene", Upgrade);
        for (int n = 1; n <= 5; n++)
        {
            // level copies n on each pass, so each lambda keeps its own number. A for loop's
            // variable is one variable shared by all passes, so without this copy every mission
            // would build Mission(6).
            int level = n;
            Engine.Register("Mission" + n, () => Mission(level));
        }
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent?.transform);
        // The position is local to the parent, so for a root object it is also the world position.
        obj.transform.localPosition = new Vector3(x, y, 0);
        obj.SetActive(active);
        return obj;
    }

    static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        Text label = Obj(name, parent, active: active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Click(string name, GameObject parent, Action onClick)
    {
        Button button = Obj(name, parent).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    static AudioSource Sound(string name, GameObject parent, bool playing = false)
    {
        AudioSource sound = Obj(name, parent).AddComponent<AudioSource>();
        // Playback starts only when asked, as for the background music.
        if (playing) sound.Play();
        return sound;
    }

    static Image Fill(string name, GameObject parent) => Obj(name, parent).AddComponent<Image>();

    static SceneLoader Loader(GameObject owner, GameObject menus)
    {
        SceneLoader loader = owner.AddComponent<SceneLoader>();
        // The Loading label starts hidden under the owner, and the given menus object becomes the
        // loader's container.
        loader.loadingText = Label("Loading", owner, "Loading", false);
        loader.menuContainer = menus;
        return loader;
    }

    static void Navigation(GameObject menu, Button first) => menu.AddComponent<ButtonNavigation>().firstSelectedButton = first;

    static void Home()
    {
        GameObject root = Obj("HomeScene");
        HomeScene home = root.AddComponent<HomeScene>();
        GameObject menus = Obj("Menus");
        SceneLoader loader = Loader(root, menus);
        home.mainMenu = Obj("MainMenu", menus);
        home.quitMenu = Obj("QuitMenu", menus, active: false);
        home.optionsMenu = Obj("OptionsMenu", menus, active: false);
        // Play loads LevelScene through the loader, and it is also the button first selected in
        // the main menu.
        home.firstButtonMainMenu = Click("Play", home.mainMenu, () => loader.LoadScene("LevelScene"));
        Click("Options", home.mainMenu, home.ShowOptionMenu);
        Click("Achievements", home.mainMenu, home.ShowAchievementsUI);
        Click("Leaderboard", home.mainMenu, home.ShowLeaderboardUI);
        Click("Quit", home.mainMenu, home.ShowQuitMenu);
        Navigation(home.mainMenu, home.firstButtonMainMenu);
        Navigation(home.quitMenu, Click("Yes", home.quitMenu, home.Quit));
        Click("No", home.quitMenu, home.HideQuitMenu);
        // Only the music setting gets an AudioSource; the sound setting gets null, which Volume
        // turns into isBackgroundMusic = false. The options menu starts on the music's Up button.
        Navigation(home.optionsMenu, Volume(home.optionsMenu, "Music", Sound("BackgroundMusic", root, true)));
        Volume(home.optionsMenu, "Sound", null);
        Click("Back", home.optionsMenu, home.HideOptionMenu);
    }

    // an AudioSetting with its five ratio images and its Up and Down buttons; Up is returned
    static Button Volume(GameObject options, string kind, AudioSource music)
    {
        AudioSetting setting = Obj(kind + "Setting", options).AddComponent<AudioSetting>();
        setting.isBackgroundMusic = music != null;
        setting.backgroundMusic = music;
        setting.ratioImages = new GameObject[5];
        // The ratio images are named Ratio1 to Ratio5 for i from 0 to 4.
        for (int i = 0; i < 5; i++) setting.ratioImages[i] = Fill(kind + "Ratio" + (i + 1), setting.gameObject).gameObject;
        Click(kind + "Down", setting.gameObject, setting.Down);
        return Click(kind + "Up", setting.gameObject, setting.Up);
    }

    static void Levels()
    {
        GameObject root = Obj("LevelScene");
        GameObject menu = Obj("Menu");
        SceneLoader loader = Loader(root, menu);
        root.AddComponent<LevelScene>().coinAmountViewer = Label("TotalCoins", menu);
        for (int n = 1; n <= 5; n++)
        {
            // mission is declared inside the loop, so each card's lambda keeps its own name; for
            // example, the third card loads Mission3.
            string mission = "Mission" + n;
            LevelCard card = Click(mission, menu, () => loader.LoadScene(mission)).gameObject.AddComponent<LevelCard>();
            card.level = n;
            // Each card holds an inactive question mark and a visible detail object that carries
            // its coin label.
            card.questionMark = Obj("QuestionMark" + n, card.gameObject, active: false);
            card.levelDetail = Obj("Detail" + n, card.gameObject);
            card.coinNumber = Label("Coins" + n, card.levelDetail);
        }
        Click("Upgrade", menu, () => loader.LoadScene("UpgradeScene"));
        Click("Back", menu, () => loader.LoadScene("HomeScene"));
    }

    static void Upgrade()
    {
        GameObject root = Obj("UpgradeScene");
        UpgradeScene shop = root.AddComponent<UpgradeScene>();
        shop.coinAmountViewer = Label("Coins", root);

        BoltBar bolt = Obj("BoltBar", root).AddComponent<BoltBar>();
        bolt.bolts = BoltItems("Bolt", bolt.gameObject);
        bolt.value = Fill("BoltValue", bolt.gameObject);
        bolt.upgradeButton = Click("UpgradeBolt", bolt.gameObject, shop.UpgradeBolt);
        bolt.priceText = Label("BoltPrice", bolt.gameObject);
        shop.boltBar = bolt;

        SpecialBoltBar special = Obj("SpecialBoltBar", root).AddComponent<SpecialBoltBar>();
        special.bolts = BoltItems("SpecialBolt", special.gameObject);
        special.value = Fill("SpecialBoltValue", special.gameObject);
        special.upgradeButton = Click("UpgradeSpecialBolt", special.gameObject, shop.UpgradeSpecialBolt);
        special.priceText = Label("SpecialBoltPrice", special.gameObject);
        shop.specialBoltBar = special;

        HealthUpdrageBar health = Obj("HealthUpgradeBar", root).AddComponent<HealthUpdrageBar>();
        health.value = Fill("HealthValue", health.gameObject);
        health.valueText = Label("HealthText", health.gameObject);
        health.upgradeButton = Click("UpgradeHealth", health.gameObject, shop.UpgradeHealth);
        health.priceText = Label("HealthPrice", health.gameObject);
        shop.healthBar = health;

        ManaUpdradeBar mana = Obj("ManaUpgradeBar", root).AddComponent<ManaUpdradeBar>();
        mana.value = Fill("ManaValue", mana.gameObject);
        mana.valueText = Label("ManaText", mana.gameObject);
        mana.upgradeButton = Click("UpgradeMana", mana.gameObject, shop.UpgradeMana);
        mana.priceText = Label("ManaPrice", mana.gameObject);
        shop.manaBar = mana;

        // Back loads LevelScene directly through SceneManager, since this scene builds no
        // SceneLoader.
        shop.backButton = Click("Back", root, () => SceneManager.LoadScene("LevelScene"));
        shop.coinBuyingMenu = Obj("CoinBuyingMenu", root, active: false);
        // Two purchase buttons, for the products coins_1000 and coins_5000. A foreach variable is
        // fresh on each pass, so each completion listener adds its own amount.
        foreach (int amount in new[] { 1000, 5000 })
        {
            IAPButton buy = Obj("Buy" + amount, shop.coinBuyingMenu).AddComponent<Button>().gameObject.AddComponent<IAPButton>();
            buy.productId = "coins_" + amount;
            buy.onPurchaseComplete.AddListener(product => shop.AddCoins(amount));
            buy.onPurchaseFailed.AddListener(shop.OnPurchaseFailure);
        }
        Click("Close", shop.coinBuyingMenu, shop.HideCoinBuyingMenu);
    }

    // three levels, as many as the player's weapons of a kind
    static BoltItem[] BoltItems(string name, GameObject bar)
    {
        BoltItem[] items = new BoltItem[3];
        for (int i = 0; i < 3; i++)
        {
            items[i] = Obj(name + (i + 1), bar).AddComponent<BoltItem>();
            // For i = 0, 1 and 2, the prices are 0, 200 and 400 and the bar values are 1/3, 2/3
            // and 1, so the first level costs nothing.
            items[i].price = 200 * i;
            items[i].barValue = (i + 1) / 3f;
        }
        return items;
    }
}
