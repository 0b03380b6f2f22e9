// The host's part: builds the Menu scene and one level in code, as Unity would load them from their
// scene files, runs their frames on the stand-in engine and plays a user. Art and sounds are blank
// placeholders; all game logic stays in src/.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Creates an object named and tagged with the given tag at (x, y, 0). The stub's public
    /// GameObject constructor puts it in the scene at once, so FindWithTag and the frame loop reach
    /// it while it stays active.
    /// </summary>
    static GameObject Make(string tag, float x = 0f, float y = 0f)
    {
        GameObject gameObject = new GameObject(tag) { tag = tag };
        gameObject.transform.position = new Vector3(x, y, 0f);
        return gameObject;
    }

    /// <summary>
    /// AddComponent runs a new script's Awake right away, but Start waits for the next Engine.Step.
    /// Fields that callers set after this call are therefore in place before any Start reads them.
    /// </summary>
    static T Make<T>(string tag, float x = 0f, float y = 0f) where T : Component, new() => Make(tag, x, y).AddComponent<T>();

    /// <summary>
    /// The contacts of a trigger collider send OnTriggerEnter2D, OnTriggerStay2D and
    /// OnTriggerExit2D with the other collider, not OnCollision…2D.
    /// </summary>
    static BoxCollider2D Trigger(string tag, float x)
    {
        BoxCollider2D trigger = Make<BoxCollider2D>(tag, x);
        trigger.isTrigger = true;
        return trigger;
    }

    /// <summary>
    /// An inactive object gets no Start or Update, and FindWithTag passes over it. A later
    /// SetActive(true) wakes it.
    /// </summary>
    static GameObject Hidden(string tag)
    {
        GameObject gameObject = Make(tag);
        gameObject.SetActive(false);
        return gameObject;
    }

    static void Main()
    {
        // A new player: no saved keys, volumes or levels; the same draws every run.
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(7);
        // The three run in this order on one engine. Each scene load takes effect at the end of a
        // Step and removes the objects made before it, except any kept by DontDestroyOnLoad, so
        // each later method builds on an emptied scene.
        MenuScene();
        LoadingScene();
        Level();
    }

    static void MenuScene()
    {
        Make<AudioSource>("Music");
        Make<AudioSource>("Sound");
        Menu menu = Make<Menu>("Menu");
        // All five panels share the Panel tag and the three transitions share the Transition tag.
        // Once some are active, FindWithTag returns the earliest made among them.
        menu.saveGame = Hidden("Panel");
        menu.settings = Hidden("Panel");
        menu.audioSettings = Hidden("Panel");
        menu.vidioSettings = Hidden("Panel");
        menu.controlSettings = Hidden("Panel");
        menu.transition = Hidden("Transition");
        menu.transition2 = Hidden("Transition");
        menu.transition3 = Hidden("Transition");
        menu.backButton = Hidden("Button");
        menu.backButtonSettings = Hidden("Button");
        menu.musicsVolume = Make<Slider>("Slider");
        menu.soundsVolume = Make<Slider>("Slider");
        // The three arrays line up by index: toggle 0 goes with 1280 by 720 and toggle 1 with 1920
        // by 1080. These are the same two modes that Screen.resolutions lists.
        menu.resolutionScreen = new[] { Make<Toggle>("Toggle"), Make<Toggle>("Toggle") };
        menu.screenWidth = new[] { 1280, 1920 };
        menu.screeHeight = new[] { 720, 1080 };
        menu.fullScreen = Make<Toggle>("Toggle");
        // This is set before any frame runs, so the toggle is already on when the scripts' Start
        // methods run.
        menu.fullScreen.isOn = true;
        Toggle[] keys = new Toggle[2];
        string[] letters = { "P", "Q" };
        // Two toggles for the same action, SwordFight1: the first offers the letter P and the
        // second offers Q.
        for (int i = 0; i < 2; i++)
        {
            keys[i] = Make<Toggle>("Toggle");
            ToggleControl control = keys[i].gameObject.AddComponent<ToggleControl>();
            control.typeFight = "SwordFight1";
            control.letter = letters[i];
        }
        SavedGames savedGames = Make<SavedGames>("SavedGames");
        savedGames.lookedScene1 = Make("Lock");
        savedGames.lookedScene2 = Make("Lock");
        savedGames.loockedScene3 = Make("Lock");
        savedGames.lookedScene4 = Make("Lock");
        savedGames.lookedScene5 = Make("Lock");

        // 0.5 s is Math.Round(0.5 / 0.02) = 25 frames. The first frame calls Start on every
        // enabled script of an active object, including Menu and SavedGames.
        Engine.Run(0.5f);
        Console.WriteLine("Menu: keys saved " + string.Join(" ", menu.occupiedKeys) + ", screen " + Screen.width + "x" + Screen.height + (Screen.fullScreen ? " full screen" : ""));
        menu.ClickButton("settings");
        menu.ClickButton("control");
        // Moves the choice from P to Q. On the Toggle stub, isOn is a plain field that notifies no
        // one, so the menu's handler is called by hand.
        keys[0].isOn = false;
        keys[1].isOn = true;
        menu.OnChangeToggle();
        // These are plain field writes too. The 25 frames that follow run every active script's
        // Update with the new values in place.
        menu.musicsVolume.value = 0.7f;
        menu.soundsVolume.value = 0.9f;
        Engine.Run(0.5f);
        Console.WriteLine("Menu: SwordFight1 is now " + PlayerPrefs.GetString("SwordFight1") + ", Music Volume " + PlayerPrefs.GetFloat("Music Volume") + ", scene1 locked: " + savedGames.lookedScene1.activeSelf);
        menu.ClickButton("backSettings");
        menu.ClickButton("saveGame");
        menu.openScene("scene1");
        // A load asked for during this Step takes effect at its end: every object not kept by
        // DontDestroyOnLoad is removed and loadedLevelName is set. One Step is therefore enough
        // for the next line to see it.
        Engine.Step();
        Console.WriteLine("Scene loaded: " + Application.loadedLevelName);
    }

    static void LoadingScene()
    {
        // The menu's objects are gone by now, so this object shares the scene only with whatever
        // DontDestroyOnLoad kept.
        LoadScene loading = Make<LoadScene>("Loading");
        loading.nextSceneNumber = 2;
        loading.transition = Make("Transition");
        // One second is 50 frames. A load by number sets Application.loadedLevel to that number,
        // while a load by name sets it to -1.
        Engine.Run(1f);
        Console.WriteLine("Scene loaded: level " + Application.loadedLevel);
    }

    static void Level()
    {
        // The player and the level's managers.
        GameObject playerObject = Make("Player");
        playerObject.AddComponent<Animator>();
        playerObject.AddComponent<BoxCollider2D>();
        Rigidbody2D playerBody = playerObject.AddComponent<Rigidbody2D>();
        Player player = playerObject.AddComponent<Player>();
        // 1000 matches the bars' maxValue below. The health bar copies health into its value on
        // each Update, so it starts full.
        player.health = 1000;
        player.runSpeed = 10;
        player.PowerFightBow = 50;
        GameObject managerObject = Make("GameManager");
        AudioSource levelSounds = managerObject.AddComponent<AudioSource>();
        GameManager gameManager = managerObject.AddComponent<GameManager>();
        gameManager.numberOfOpenTrunks = 1;
        // PlayOneShot on the AudioSource stub prints the clip, which shows as its name.
        // GameManager's other four clips stay null.
        gameManager.crystal = new AudioClip { name = "crystal" };
        gameManager.healthPotionClip = new AudioClip { name = "health potion" };
        gameManager.collectGold = new AudioClip { name = "gold" };
        gameManager.magicBlast = new AudioClip { name = "magic blast" };
        foreach (string bar in new[] { "HealthBar", "EnergyBar", "ShieldBar" })
        {
            // A health potion sets the player's health to this maxValue, which here restores the
            // full 1000.
            Make<Slider>(bar).maxValue = 1000;
            // FindWithTag returns the slider just made, because it is the only active object with
            // that tag.
            GameObject.FindWithTag(bar).AddComponent<HealthBar>();
        }
        AudioSource music = Make<AudioSource>("Music");
        Make<Settings>("Settings");

        // A ninja on the ground ahead, throwing arrows from in front of it.
        BoxCollider2D ground = Make<BoxCollider2D>("Ground", 10f, -1f);
        // The ground has no body of its own, so it touches only colliders on objects that carry a
        // Rigidbody2D, such as the ninja. As a trigger, it stops nothing from moving.
        ground.size = new Vector2(40f, 1f);
        ground.isTrigger = true;
        ground.gameObject.layer = 8;
        GameObject arrowTemplate = Engine.Prefab("Arrow");
        arrowTemplate.AddComponent<BoxCollider2D>();
        arrowTemplate.AddComponent<Rigidbody2D>();
        arrowTemplate.AddComponent<NinjaArrow>().power = 150;
        GameObject ninjaObject = Make("Ninja", 8f);
        ninjaObject.AddComponent<Animator>();
        ninjaObject.AddComponent<BoxCollider2D>();
        ninjaObject.AddComponent<Rigidbody2D>();
        Enemy ninja = ninjaObject.AddComponent<Enemy>();
        ninja.typeOfEnemy = "Ninja";
        ninja.isItNinja = true;
        ninja.healthEnemy = 100;
        ninja.enemyPower = 100;
        ninja.centrePoint = Make("Feet", 8f, -0.5f).transform;
        // 1 << 8 is 256, a mask with only bit 8 set, which is the layer given to the ground above.
        ninja.whatIsGround = 1 << 8;
        ninja.armOfEnemy = Hidden("Arm");
        ninja.stuffEffect = Make<Animator>("Effect");
        ninja.fireArrowExplosion = Hidden("Explosion");
        ninja.enemyDistanceAttack = 10;
        ninja.swordAttackDistance = 3;
        ninja.fightDistance = 2;
        ninja.protectDistance = 5;
        ninja.rateBowAttack = ninja.rateShurikenAttack = 1.5f;
        ninja.throwArrowForce = 600;
        // All three projectile fields point at the one template's Rigidbody2D, so arrows and
        // shurikens alike come out as copies with power 150.
        ninja.prefabLeftArrow = ninja.prefabRightArrow = ninja.shurikhenPrefab = arrowTemplate.GetComponent<Rigidbody2D>();
        // x = 6.5 lies 1.5 to the left of the ninja at 8, on the side where the player starts at
        // 0.
        ninja.arrowPosition = ninja.shurikhenPosition = Make("ArrowPosition", 6.5f).transform;

        // The player's stone, a crystal and a potion on the way, a chest and the exit.
        GameObject stoneTemplate = Engine.Prefab("Stone");
        stoneTemplate.AddComponent<CircleCollider2D>();
        Rigidbody2D stone = stoneTemplate.AddComponent<Rigidbody2D>();
        stoneTemplate.AddComponent<ThrowStone>().fightType = "throwStone";
        // One disabled Animator shared by both pickups.
        Animator stars = Make<Animator>("Stars");
        stars.enabled = false;
        foreach (float x in new[] { 2f, 4f })
        {
            BoxCollider2D pickupTrigger = Trigger("Pickup", x);
            pickupTrigger.gameObject.AddComponent<SpriteRenderer>();
            CollectResourse pickup = pickupTrigger.gameObject.AddComponent<CollectResourse>();
            pickup.starsAnim = stars;
            // x = 2 gives the crystal (crystals true, heatlthPotion false) and x = 4 gives the
            // health potion (the reverse).
            pickup.crystals = x == 2f;
            pickup.heatlthPotion = x == 4f;
        }
        Trunk trunk = Make<Trunk>("Trunk", 12f);
        trunk.gameObject.AddComponent<Animator>().enabled = false;
        trunk.gameObject.AddComponent<PolygonCollider2D>();
        trunk.gameObject.AddComponent<SpriteRenderer>();
        trunk.emptyTrunk = Hidden("EmptyTrunk");
        Trigger("TrunkArea", 12f).gameObject.AddComponent<TrunkTrgger>().trunk = trunk.gameObject;
        NextScene exit = Trigger("Exit", 16f).gameObject.AddComponent<NextScene>();
        exit.nextSceneNumber = 3;
        exit.saveScene = "scene2";
        exit.savingImage = Hidden("SavingImage");

        // Two seconds is 100 frames, run with no input yet.
        Engine.Run(2f);
        Console.WriteLine("Level: music volume " + music.volume + ", sounds volume " + levelSounds.volume + ", player's health " + player.health);
        while (!ninja.deadEnemy)
        {
            // Instantiate returns the copy's Rigidbody2D, taken from the same component index as
            // in the template. It clears the copy's awoken and started flags, so its ThrowStone
            // gets its own Awake now and its own Start at the next Step.
            Rigidbody2D thrown = UnityEngine.Object.Instantiate(stone, new Vector3(1f, 0f, 0f), Quaternion.identity);
            thrown.AddForce(new Vector2(1500f, 0f));
            Engine.Run(0.5f);
            Console.WriteLine("Level: stone thrown, enemy's health " + ninja.healthEnemy + (ninja.deadEnemy ? ", dead; player's kills " + player.deadEnemy : ""));
        }

        // The player's controls: running right, opening the chest, taking its gold.
        while (playerObject.transform.position.x < 12f)
        {
            // Each frame moves the player runSpeed × deltaTime = 10 × 0.02 = 0.2 along its own x
            // axis, which is world +x while it is unrotated. From x = 0 that takes 60 frames to
            // reach 12, passing the pickups at 2 and 4.
            playerObject.transform.Translate(player.runSpeed * Time.deltaTime, 0f, 0f);
            Engine.Step();
        }
        Console.WriteLine("Level: crystals " + gameManager.crystalsQuantity + ", player's health " + player.health);
        // The physics step moves every body by its velocity each frame, so a zero velocity keeps
        // the player where the walk left it.
        playerBody.velocity = new Vector2(0f, 0f);
        Engine.Run(0.1f);
        // Set by hand in place of the player's controls. The Step then runs every script's
        // FixedUpdate and Update with the flag set before the gold flag follows.
        trunk.open = true;
        Engine.Step();
        gameManager.addGold = true;
        Engine.Run(0.1f);
        Console.WriteLine("Level: chest opened, gold " + gameManager.goldQuantity + ", chests left " + gameManager.numberOfOpenTrunks);
        // Keeps walking toward the exit at x = 16 until a load by number 3 has been applied, which
        // happens at the end of a Step.
        while (Application.loadedLevel != 3)
        {
            playerObject.transform.Translate(player.runSpeed * Time.deltaTime, 0f, 0f);
            Engine.Step();
        }
        Console.WriteLine("Level: the exit saved scene2 as " + PlayerPrefs.GetString("scene2") + "; scene loaded: level " + Application.loadedLevel);
    }
}
