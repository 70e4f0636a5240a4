/*
 * Builds a mission scene in code for Mission(n), where n runs from 1 to 5. It first makes the
 * shared explosion and enemy-bolt prefabs, because the player, the enemies and the guns built
 * afterwards point at those static fields. It then sets up a GameController with its HUD menus,
 * coin display and sounds, followed by the player ship, the boundary trigger, and the mission
 * object, whose script comes from the MissionScripts table. The small helpers below build enemies,
 * weapons, items and creating points. Many of them turn their result into a template with
 * Engine.Prefab, an object of no scene that is cloned later, while bosses and pattern members stay
 * plain objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The mission scenes: the game controller with its menus, the player, the boundary, and the mission's script
// with its creating points, items, enemies and boss.
public static partial class Scenes
{
    /// <summary>
    /// These fields are shared by the builders below. Enemy, Gun and PlayerShip read explosion and
    /// enemyBolt, and hud is the parent of the menus and bars. Mission must set all three before
    /// calling those builders, and the fields keep the last mission's objects between builds.
    /// </summary>
    static GameObject explosion, enemyBolt, hud;

    static void Mission(int n)
    {
        explosion = Engine.Prefab(Obj("Explosion"));
        enemyBolt = Engine.Prefab(Obj("EnemyBolt"));
        // Gravity is off; in the engine's physics, a body with useGravity gains 9.81 units per
        // second downward on each step.
        enemyBolt.AddComponent<Rigidbody>().useGravity = false;
        // A small 0.3 by 0.3 trigger box, so the bolt reports overlaps as trigger messages rather
        // than solid collisions.
        Trigger(enemyBolt, 0.3f, 0.3f);
        EnemyBolt shot = enemyBolt.AddComponent<EnemyBolt>();
        shot.speed = 10;
        shot.attack = 1;
        shot.canGoThroughObject = true;
        shot.beDestroyedByPlayerBolt = true;

        GameObject root = Obj("GameController");
        GameController game = root.AddComponent<GameController>();
        hud = Obj("Menus");
        // The loader gets the Menus object as its menu container and a hidden Loading label under
        // the controller.
        Loader(root, hud);
        game.level = n;
        // Missions 1 to 4 chain to the next mission scene and mission 5 returns to LevelScene; for
        // example, n = 2 gives "Mission3". Each of these names is one that Scenes.Register
        // records.
        game.nextMission = n < 5 ? "Mission" + (n + 1) : "LevelScene";
        // The coin template is a Text label with no parent, made into a prefab; CoinCreator finds
        // that Text on each clone to write the coin value.
        root.AddComponent<CoinCreator>().coin = Engine.Prefab(Label("Coin", null).gameObject);
        game.coinViewer = Obj("CoinViewer", hud).AddComponent<CoinViewer>();
        game.coinViewer.coinAmount = Label("CoinAmount", game.coinViewer.gameObject, "0000");
        game.pauseButton = Click("Pause", hud, game.Pause).gameObject;
        // Each menu starts inactive under hud, and its buttons call the controller's methods in
        // the order given; for example, PauseMenu holds Resume and then Home.
        game.pauseMenu = Menu("PauseMenu", ("Resume", game.Resume), ("Home", game.ReturnLevelScene));
        game.gameOverMenu = Menu("GameOverMenu", ("Retry", game.Retry), ("GameOverHome", game.ReturnLevelScene));
        game.gameWinMenu = Menu("GameWinMenu", ("Next", game.Next), ("WinHome", game.ReturnLevelScene));
        game.adMenu = Menu("AdMenu", ("Watch", game.ShowRewardedAd), ("Close", game.CloseAdMenu));
        // Only the background music starts playing at build time; the warning, boss and game-over
        // sounds are made stopped.
        game.backgroundMusic = Sound("BackgroundMusic", root, true);
        game.warningSound = Sound("WarningSound", root);
        game.bossBackgroundMusic = Sound("BossMusic", root);
        game.gameOverMusic = Sound("GameOverMusic", root);
        // The player is built only after hud is set, since its health and mana bars are placed
        // under it.
        game.player = PlayerShip();

        GameObject boundary = Obj("Boundary");
        boundary.tag = "boundary";
        // A 26 by 14 trigger around the origin; DestroyByBoundary destroys whatever stops
        // overlapping it. Spawn points at x = 10 and x = 12 lie inside its half-width of 13, so
        // new objects start inside it.
        Trigger(boundary, 26, 14);
        boundary.AddComponent<DestroyByBoundary>();

        GameObject mission = Obj("Mission");
        // MissionScripts is zero-based, so mission n uses entry n - 1; an n outside 1 to 5 throws
        // IndexOutOfRangeException.
        MissionScript script = MissionScripts[n - 1](mission);
        // The item point sits at x = 10 under the mission object, and the three item prefabs built
        // below are handed to it.
        script.magicItemCreatingPoint = Obj("MagicItemPoint", mission, 10).AddComponent<MagicItemCreatingPoint>();
        HealthItem healthItem = Item("HealthItem").AddComponent<HealthItem>();
        healthItem.health = 3;
        healthItem.speed = 3;
        ManaItem manaItem = Item("ManaItem").AddComponent<ManaItem>();
        manaItem.mana = 10;
        manaItem.speed = 3;
        BulletItem bulletItem = Item("BulletItem").AddComponent<BulletItem>();
        bulletItem.speed = 3;
        script.magicItemCreatingPoint.healthItem = healthItem.gameObject;
        script.magicItemCreatingPoint.manaItem = manaItem.gameObject;
        script.magicItemCreatingPoint.bulletItem = bulletItem.gameObject;

        // Ground items start from (12, -5) under the mission, with a time of 1 and a repeat rate
        // of 3.
        GroundItemCreatingPoint ground = Obj("GroundItemPoint", mission, 12, -5).AddComponent<GroundItemCreatingPoint>();
        ground.time = 1;
        ground.repeatRate = 3;
        GameObject tankItem = GroundItem("TankItem");
        // The tank is built as a child of the TankItem prefab at local (0, 1), so each clone of
        // that ground item brings its own tank. It is kinematic, so the engine's physics skips
        // moving it, and the tag enemy_in_ground sets it apart from flying enemies.
        GameObject tank = Enemy("Tank", 3, 20, tankItem, 0, 1, "enemy_in_ground");
        tank.GetComponent<Rigidbody>().isKinematic = true;
        // Gun reads the tank's 1-wide box, so the tank's gun sits at local x = -1.
        tank.AddComponent<Tank>().weapon = Gun(tank, false);
        // The pool of the ground point: a plain ground item and the one carrying a tank.
        ground.items = new List<GameObject> { GroundItem("GroundItem"), tankItem };
        script.groundItemCreatingPoint = ground;
    }

    /// <summary>
    /// Makes an inactive panel under hud with one button for each (name, action) pair, in the given
    /// order. hud must already be set, or the panel ends up at the root.
    /// </summary>
    static GameObject Menu(string name, params (string name, System.Action onClick)[] buttons)
    {
        GameObject menu = Obj(name, hud, active: false);
        foreach (var button in buttons) Click(button.name, menu, button.onClick);
        return menu;
    }

    static BoxCollider Trigger(GameObject obj, float width, float height)
    {
        // The depth of 10 makes the box reach well past z = 0 on both sides, so in practice only
        // width and height decide an overlap.
        BoxCollider box = obj.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(width, height, 10);
        return box;
    }

    /// <summary>
    /// A bar object holding a Value fill image and a TextValue label, with a HealthBar on top. Pass
    /// active false to build it hidden, as Boss does.
    /// </summary>
    static HealthBar Bar(string name, GameObject parent, bool active = true)
    {
        GameObject bar = Obj(name, parent, active: active);
        Fill("Value", bar);
        Label("TextValue", bar);
        return bar.AddComponent<HealthBar>();
    }

    static GameObject PlayerShip()
    {
        // The player starts at x = -6, on the left, with no parent.
        GameObject ship = Obj("Player", null, -6);
        ship.tag = "Player";
        ship.AddComponent<Rigidbody>().useGravity = false;
        ship.AddComponent<BoxCollider>();
        Player player = ship.AddComponent<Player>();
        player.speed = 8;
        // Movement is limited to x in -8 to 8 and y in -4.5 to 4.5, which lies inside the
        // boundary's half-extents of 13 and 7.
        player.boundary = new Boundary { xMin = -8, xMax = 8, yMin = -4.5f, yMax = 4.5f };

        PlayerHealth health = ship.AddComponent<PlayerHealth>();
        health.healthBar = Bar("HealthBar", hud);
        health.hurtSound = Sound("HurtSound", ship);
        // The hurt image has no parent and starts inactive; its flash goes between red at alpha
        // 0.1 and alpha 0.5, at speed 5.
        health.hurtImage = Obj("HurtImage", null, active: false);
        health.hurtImage.AddComponent<Image>();
        HurtImage hurt = health.hurtImage.AddComponent<HurtImage>();
        hurt.flashColour1 = new Color(1, 0, 0, 0.1f);
        hurt.flashColour2 = new Color(1, 0, 0, 0.5f);
        hurt.flashSpeed = 5;
        // This must be the explosion prefab that Mission made before calling PlayerShip.
        health.explosion = explosion;
        health.powerUpSound = Sound("PowerUpSound", ship);
        health.healthUpEffect = Obj("HealthUpEffect", ship, active: false);

        PlayerWeaponManager weapons = Obj("Weapons", ship).AddComponent<PlayerWeaponManager>();
        weapons.normalWeapons = new List<PlayerWeapon>();
        weapons.speacialWeapons = new List<PlayerWeapon>();
        // One normal and one special weapon for each level i from 1 to 3. Normal weapons have
        // attack i, fire rate 0.1 and no mana; special ones have attack 5i, rate 0.5 and mana 5i.
        // For example, i = 2 gives Bolt2 with attack 2, and SpecialBolt2 with attack 10 and mana
        // 10.
        for (int i = 1; i <= 3; i++)
        {
            weapons.normalWeapons.Add(Weapon("Weapon" + i, weapons.gameObject, "Bolt" + i, i, 0.1f, 0));
            weapons.speacialWeapons.Add(Weapon("SpecialWeapon" + i, weapons.gameObject, "SpecialBolt" + i, 5 * i, 0.5f, 5 * i));
        }
        weapons.manaSpeed = 1;
        weapons.manaBar = Bar("ManaBar", hud);
        // The same power-up sound source serves both health and weapons.
        weapons.powerUpSound = health.powerUpSound;
        weapons.manaUpEffect = Obj("ManaUpEffect", ship, active: false);
        weapons.upgradeBoltSound = Sound("UpgradeBoltSound", ship);
        return ship;
    }

    // a weapon in front of the player with its bolt; the special bolts go through what they hit
    static PlayerWeapon Weapon(string name, GameObject manager, string boltName, float attack, float fireRate, float mana)
    {
        // Each weapon owns a separate bolt prefab, tagged player_bolt: a 0.5 by 0.2 trigger moving
        // at speed 20.
        GameObject bolt = Engine.Prefab(Obj(boltName));
        bolt.tag = "player_bolt";
        bolt.AddComponent<Rigidbody>().useGravity = false;
        Trigger(bolt, 0.5f, 0.2f);
        Bolt shot = bolt.AddComponent<Bolt>();
        shot.speed = 20;
        shot.attack = attack;
        // A positive mana cost is what tells the two kinds apart here, since the normal weapons
        // are built with mana 0.
        shot.canGoThroughObject = mana > 0;

        // The weapon sits at local x = 1 under the Weapons object, and its shot sound is an
        // AudioSource on the weapon itself.
        PlayerWeapon weapon = Obj(name, manager, 1).AddComponent<PlayerWeapon>();
        weapon.shot = bolt;
        weapon.fireRate = fireRate;
        weapon.mana = mana;
        weapon.shotSound = weapon.gameObject.AddComponent<AudioSource>();
        return weapon;
    }

    static GameObject Item(string name)
    {
        // A 1 by 1 trigger prefab tagged magic_item, with no Rigidbody; the caller adds the item's
        // behaviour and values.
        GameObject item = Engine.Prefab(Obj(name));
        item.tag = "magic_item";
        Trigger(item, 1, 1);
        return item;
    }

    static GameObject GroundItem(string name)
    {
        GameObject item = Engine.Prefab(Obj(name));
        item.tag = "ground_item";
        // Ground items get a solid 2 by 1 box rather than a trigger, and BackgroundItem scrolls
        // them left at 3 units per second.
        item.AddComponent<BoxCollider>().size = new Vector3(2, 1, 1);
        item.AddComponent<BackgroundItem>().speed = 3;
        return item;
    }

    // an enemy: body, collider, health, collision attack; its mover is added by the caller
    static GameObject Enemy(string name, float health, int coin, GameObject parent = null, float x = 10, float y = 0, string tag = "enemy", float size = 1)
    {
        // With no parent, (x, y) is a world position, by default x = 10 at the right; with a
        // parent, it is local to that parent.
        GameObject enemy = Obj(name, parent, x, y);
        enemy.tag = tag;
        enemy.AddComponent<Rigidbody>().useGravity = false;
        // The box is size by size, so bosses, Dragon2 and StrongBugBot get a 2 by 2 box, which
        // also pushes their guns to x = -2.
        enemy.AddComponent<BoxCollider>().size = new Vector3(size, size, 1);
        EnemyHealth life = enemy.AddComponent<EnemyHealth>();
        life.health = health;
        life.coin = coin;
        life.explosion = explosion;
        life.impactSound = enemy.AddComponent<AudioSource>();
        life.smoke = Obj("Smoke", enemy, active: false);
        // Every enemy gets a CollisionAttack with attack 2, on top of whatever mover the caller
        // adds.
        enemy.AddComponent<CollisionAttack>().attack = 2;
        return enemy;
    }

    // a weapon in front of its owner, clear of the owner's collider
    static EnemyWeapon Gun(GameObject owner, bool autoShot, string name = "Gun", float y = 0)
    {
        // The gun's x is minus the owner's box width, for example -2 for a 2-wide boss. The owner
        // must already have a BoxCollider, as Enemy adds one, or GetComponent returns null and
        // this line throws.
        EnemyWeapon gun = Obj(name, owner, -owner.GetComponent<BoxCollider>().size.x, y).AddComponent<EnemyWeapon>();
        gun.gameObject.AddComponent<AudioSource>();
        // Every gun shares the single enemyBolt prefab made at the start of Mission.
        gun.shot = enemyBolt;
        gun.autoShot = autoShot;
        gun.fireRate = 0.5f;
        gun.delay = 0.2f;
        return gun;
    }

    static EnemyCreatingPoint Point(GameObject mission, int index, GameObject enemy)
    {
        // A creating point at x = 10 under the mission, named Point plus its index; the index only
        // serves the name.
        EnemyCreatingPoint point = Obj("Point" + index, mission, 10).AddComponent<EnemyCreatingPoint>();
        point.enemy = enemy;
        point.time = 0.2f;
        point.repeatRate = 0.4f;
        point.rangdomHeight = true;
        return point;
    }

    static GameObject Straight(string name = "StraightFlying")
    {
        // A prefab enemy with 2 health, worth 10 coins. The name parameter lets Mission 5 reuse it
        // for the dragon's head and body.
        GameObject enemy = Engine.Prefab(Enemy(name, 2, 10));
        enemy.AddComponent<StraightFlying>().speed = 8;
        return enemy;
    }

    static GameObject UpDown(float health, GameObject parent = null, float x = 10, float y = 0)
    {
        GameObject enemy = Enemy("UpDownFlying", health, 5, parent, x, y);
        UpDownFlying mover = enemy.AddComponent<UpDownFlying>();
        mover.speed = 6;
        mover.upDownSpeed = 3;
        mover.minHeight = -1;
        mover.maxHeight = 1;
        // With no parent, the enemy becomes its own prefab. With a parent, it stays a plain child,
        // so that making the parent a prefab covers it, as Patterns does.
        return parent == null ? Engine.Prefab(enemy) : enemy;
    }

    static GameObject Spaceship1()
    {
        GameObject enemy = Engine.Prefab(Enemy("Spaceship1", 3, 15));
        enemy.AddComponent<Spaceship1>().speed = 6;
        Gun(enemy, true);
        return enemy;
    }

    static GameObject Spaceship2()
    {
        GameObject enemy = Engine.Prefab(Enemy("Spaceship2", 4, 20));
        // The Animator loops through Fly, Shoot, AttackForward and AttackBack for 0.5, 0.5, 1.5
        // and 0.2 seconds, 2.7 seconds per round, unless a trigger jumps to a state.
        enemy.AddComponent<Animator>().SetStates(("Fly", 0.5f), ("Shoot", 0.5f), ("AttackForward", 1.5f), ("AttackBack", 0.2f));
        Spaceship2 ship = enemy.AddComponent<Spaceship2>();
        ship.speed = 6;
        ship.weapon = Gun(enemy, false);
        return enemy;
    }

    static GameObject Spaceship3()
    {
        GameObject enemy = Engine.Prefab(Enemy("Spaceship3", 2, 10));
        enemy.AddComponent<Spaceship3>().speed = 10;
        return enemy;
    }

    static GameObject Spider()
    {
        GameObject enemy = Engine.Prefab(Enemy("Spider", 2, 10));
        Spider spider = enemy.AddComponent<Spider>();
        spider.speed = 4;
        spider.upDownSpeed = 3;
        return enemy;
    }

    static GameObject StrongBugBot()
    {
        // Size 2 gives a 2 by 2 box and a gun at x = -2; this enemy has 10 health and is worth 50
        // coins.
        GameObject enemy = Engine.Prefab(Enemy("StrongBugBot", 10, 50, size: 2));
        enemy.AddComponent<BugBot>().speed = 3;
        Gun(enemy, true);
        return enemy;
    }

    // a boss's three guns: above, below and between
    static (EnemyWeapon, EnemyWeapon, EnemyWeapon) Guns(GameObject boss) =>
        (Gun(boss, false, "Gun1", 0.5f), Gun(boss, false, "Gun2", -0.5f), Gun(boss, false, "Gun3"));

    /// <summary>
    /// Adds count pattern prefabs to the script. Pattern i holds i + 2 UpDown enemies of 1 health,
    /// with enemy k at (10 + k, 3 - 2k). For example, pattern 1 has three enemies at (10, 3), (11,
    /// 1) and (12, -1), a diagonal going down to the right.
    /// </summary>
    static void Patterns(MissionScript script, int count)
    {
        EnemyPattern patterns = script.gameObject.AddComponent<EnemyPattern>();
        patterns.patterns = new List<GameObject>();
        for (int i = 0; i < count; i++)
        {
            GameObject pattern = Engine.Prefab(Obj("Pattern" + i));
            for (int k = 0; k <= i + 1; k++) UpDown(1, pattern, 10 + k, 3 - 2 * k);
            patterns.patterns.Add(pattern);
        }
    }

    // the boss, inactive until the final wave, with its health bar
    static GameObject Boss(MissionScript script, string name)
    {
        // Unlike the other enemies, the boss is a placed object at x = 10 rather than a prefab: 30
        // health, worth 100 coins. The caller adds its mover and guns.
        GameObject boss = Enemy(name, 30, 100, tag: "boss", size: 2);
        boss.SetActive(false);
        boss.GetComponent<EnemyHealth>().healthBar = Bar("BossHealthBar", hud, false).gameObject;
        script.boss = boss;
        return boss;
    }

    static GameObject Fire(GameObject owner, float timelife)
    {
        // An inactive 3 by 1 trigger at local x = -2.5, ahead of its owner, with attack 3. The
        // timelife comes from the caller: 3 for Boss4 and 1 for Dragon2 and Boss5.
        GameObject fire = Obj("Fire", owner, -2.5f, 0, false);
        Trigger(fire, 3, 1);
        EnemyFire enemyFire = fire.AddComponent<EnemyFire>();
        enemyFire.attack = 3;
        enemyFire.timelife = timelife;
        return fire;
    }

    /// <summary>
    /// One builder per mission, indexed from 0. Each adds its script to the mission object, fills
    /// its enemy points and builds its boss with Boss, which stores the boss on the script;
    /// missions 1 to 3 also add patterns.
    /// </summary>
    static readonly System.Func<GameObject, MissionScript>[] MissionScripts =
    {
        mission =>
        {
            Mission1Script script = mission.AddComponent<Mission1Script>();
            // Mission 1 spawns straight fliers and Spaceship1, and its BugBot boss gets a single
            // gun with autoShot on.
            script.enemyCreatingPoints = new List<EnemyCreatingPoint> { Point(mission, 0, Straight()), Point(mission, 1, Spaceship1()) };
            Patterns(script, 3);
            GameObject boss = Boss(script, "BugBotBoss");
            boss.AddComponent<BugBot>().speed = 3;
            Gun(boss, true);
            return script;
        },
        mission =>
        {
            Mission2Script script = mission.AddComponent<Mission2Script>();
            script.enemyCreatingPoints = new List<EnemyCreatingPoint>
            {
                Point(mission, 0, Spaceship3()), Point(mission, 1, Straight()), Point(mission, 2, Spaceship2()), Point(mission, 3, UpDown(10)),
            };
            Patterns(script, 2);
            Boss2 boss = Boss(script, "Boss2").AddComponent<Boss2>();
            boss.speed = 3;
            (boss.weapon1, boss.weapon2, boss.weapon3) = Guns(boss.gameObject);
            return script;
        },
        mission =>
        {
            Mission3Script script = mission.AddComponent<Mission3Script>();
            script.enemyCreatingPoints = new List<EnemyCreatingPoint>
            {
                Point(mission, 0, Spaceship1()), Point(mission, 1, Straight()), Point(mission, 2, Spaceship2()), Point(mission, 3, Spider()),
                Point(mission, 4, StrongBugBot()),
            };
            Patterns(script, 2);
            // The web starts inactive at x = 14; the two cities start at x = 0 and x = 10 at y =
            // -4 and scroll at 0.5, slower than the ground items at 3.
            script.spiderWeb = Obj("SpiderWeb", null, 14, 0, false);
            script.spiderWeb.AddComponent<BackgroundItem>().speed = 3;
            script.city1 = Obj("City1", null, 0, -4);
            script.city1.AddComponent<BackgroundItem>().speed = 0.5f;
            script.city2 = Obj("City2", null, 10, -4);
            script.city2.AddComponent<BackgroundItem>().speed = 0.5f;
            Boss3 boss = Boss(script, "Boss3").AddComponent<Boss3>();
            // Six states of 1 second each, so an untriggered loop takes 6 seconds.
            boss.gameObject.AddComponent<Animator>().SetStates(("Stand", 1), ("GoForward", 1), ("GoBack", 1), ("GoUp", 1), ("GoDown", 1), ("Fire", 1));
            boss.speed = 3;
            (boss.weapon1, boss.weapon2, boss.weapon3) = Guns(boss.gameObject);
            return script;
        },
        mission =>
        {
            Mission4Script script = mission.AddComponent<Mission4Script>();
            script.enemyCreatingPoints = new List<EnemyCreatingPoint>
            {
                Point(mission, 0, Straight()), Point(mission, 1, Spaceship3()), Point(mission, 2, UpDown(1)), Point(mission, 3, Spaceship1()),
                Point(mission, 4, Spaceship2()), Point(mission, 5, Spider()), Point(mission, 6, StrongBugBot()),
            };
            Boss4 boss = Boss(script, "Boss4").AddComponent<Boss4>();
            boss.gameObject.AddComponent<Animator>().SetStates(("Fly", 1), ("Attack", 0.5f));
            boss.speed = 3;
            boss.weapon = Gun(boss.gameObject, false);
            // The special gun sits higher, at y = 0.5; both guns are at x = -2.
            boss.specialWeapon = Gun(boss.gameObject, false, "SpecialGun", 0.5f);
            boss.fire = Fire(boss.gameObject, 3);
            return script;
        },
        mission =>
        {
            Mission5Script script = mission.AddComponent<Mission5Script>();
            // Mission 5 creates its dragon from two Straight prefabs, a head and a body, with a
            // time and rate of 0.1 on the dragon point.
            script.dragon1CreatingPoint = Obj("Dragon1Point", mission, 10).AddComponent<Dragon1CreatingPoint>();
            script.dragon1CreatingPoint.head = Straight("DragonHead");
            script.dragon1CreatingPoint.body = Straight("DragonBody");
            script.dragon1CreatingPoint.time = 0.1f;
            script.dragon1CreatingPoint.repeatRate = 0.1f;
            // Dragon2 is a prefab tagged mini_boss, with 15 health, worth 60 coins, and it is the
            // only enemy point of this mission. Its fire and fire sound are children, so each
            // clone gets its own, and cloning points the Dragon2 fields at those copies.
            GameObject dragon = Engine.Prefab(Enemy("Dragon2", 15, 60, tag: "mini_boss", size: 2));
            Dragon2 dragon2 = dragon.AddComponent<Dragon2>();
            dragon.AddComponent<Animator>().SetStates(("Fly", 1), ("Attack", 0.5f));
            dragon2.speed = 3;
            dragon2.fireRate = 3;
            dragon2.fireSound = Sound("FireSound", dragon);
            dragon2.fire = Fire(dragon, 1);
            script.enemyCreatingPoints = new List<EnemyCreatingPoint> { Point(mission, 0, dragon) };
            Boss5 boss = Boss(script, "Boss5").AddComponent<Boss5>();
            boss.gameObject.AddComponent<Animator>().SetStates(("Fly", 1), ("Fire", 0.5f), ("Attack", 0.5f));
            boss.speed = 3;
            boss.fireRate = 2;
            // Boss5 gets its own FireSound, separate from the dragon's.
            boss.fireSound = Sound("FireSound", boss.gameObject);
            boss.fire = Fire(boss.gameObject, 1);
            boss.weapon = Gun(boss.gameObject, false);
            return script;
        },
    };
}
