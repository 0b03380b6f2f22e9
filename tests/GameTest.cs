using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene is one global state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, empty PlayerPrefs and a fixed seed; Output keeps what the stand-in prints.
public abstract class GameTest
{
    protected readonly StringWriter Output = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(1);
        Console.SetOut(Output);
    }

    protected int Printed(string text) => Output.ToString().Split(text).Length - 1;

    protected static GameObject Make(string tag, float x = 0f, float y = 0f)
    {
        GameObject gameObject = new GameObject(tag) { tag = tag };
        gameObject.transform.position = new Vector3(x, y, 0f);
        return gameObject;
    }

    protected static T Make<T>(string tag, float x = 0f, float y = 0f) where T : Component, new() => Make(tag, x, y).AddComponent<T>();

    protected static GameObject Prefab(string tag)
    {
        GameObject prefab = Engine.Prefab(tag);
        prefab.tag = tag;
        prefab.AddComponent<Rigidbody2D>();
        return prefab;
    }

    // A box that moves at velocityX: a projectile, a barrel, a body.
    protected static GameObject Body(GameObject gameObject, float velocityX = 0f)
    {
        gameObject.AddComponent<BoxCollider2D>();
        gameObject.AddComponent<Rigidbody2D>().velocity = new Vector2(velocityX, 0f);
        return gameObject;
    }

    protected static BoxCollider2D Trigger(string tag, float x)
    {
        BoxCollider2D trigger = Make<BoxCollider2D>(tag, x);
        trigger.isTrigger = true;
        return trigger;
    }

    // The feet's circle sits below the body's box, so a shot at the body touches one collider.
    static void Feet(GameObject body)
    {
        CircleCollider2D feet = body.AddComponent<CircleCollider2D>();
        feet.offset = new Vector2(0f, -0.75f);
        feet.radius = 0.25f;
    }

    protected static Player MakePlayer(float x = 0f)
    {
        GameObject player = Body(Make("Player", x));
        player.AddComponent<Animator>();
        Feet(player);
        Player state = player.AddComponent<Player>();
        state.health = 1000;
        return state;
    }

    // With a clip named after each of its clip fields.
    protected static GameManager MakeGameManager()
    {
        GameObject manager = Make("GameManager");
        manager.AddComponent<AudioSource>();
        GameManager gameManager = manager.AddComponent<GameManager>();
        foreach (FieldInfo field in typeof(GameManager).GetFields())
            if (field.FieldType == typeof(AudioClip)) field.SetValue(gameManager, new AudioClip { name = field.Name });
        return gameManager;
    }

    // An enemy on ground (layer 8), with its arm, staff effect and fire explosion.
    protected static Enemy MakeEnemy(string type, float x)
    {
        BoxCollider2D ground = Trigger("Ground", x);
        ground.transform.position = new Vector3(x, -0.5f, 0f);
        ground.size = new Vector2(100f, 1f);
        ground.gameObject.layer = 8;
        GameObject body = Body(Make(type, x));
        body.AddComponent<Animator>();
        Feet(body);
        Enemy enemy = body.AddComponent<Enemy>();
        enemy.typeOfEnemy = type;
        enemy.healthEnemy = 100;
        enemy.enemyPower = 100;
        enemy.centrePoint = body.transform;
        enemy.whatIsGround = 1 << 8;
        enemy.armOfEnemy = Make("Arm", x);
        enemy.armOfEnemy.SetActive(false);
        enemy.stuffEffect = Make<Animator>("Effect");
        enemy.stuffEffect.enabled = false;
        enemy.fireArrowExplosion = Make("Explosion");
        enemy.fireArrowExplosion.SetActive(false);
        enemy.enemyDistanceAttack = 10;
        enemy.fightDistance = 2;
        enemy.protectDistance = 10;
        enemy.enemySpeed = 5;
        enemy.walkSpeed = 2;
        enemy.attackTime = 1;
        enemy.armTimeImpact = 0.3f;
        enemy.timeHurt = 0.5f;
        return enemy;
    }

    // The boss with its axe's collider, explosions, border and door.
    protected static Dragon MakeDragon(float x, float y)
    {
        GameObject body = Body(Make("Dragon", x, y));
        body.AddComponent<Animator>();
        Dragon dragon = body.AddComponent<Dragon>();
        dragon.health = 400;
        dragon.diffX = 12;
        dragon.attackDistance = 8;
        dragon.speedDragonUp = 5;
        dragon.speedFoward = 3;
        dragon.fireArm = Make<CircleCollider2D>("FireArm", 100f).gameObject;
        dragon.explosion = Make("Explosion");
        dragon.newExplosion = Make("Explosion");
        dragon.border = Make("Border");
        dragon.door = Make("Door");
        return dragon;
    }

    protected static void MoveTo(Component component, float x, float y = 0f) => component.transform.position = new Vector3(x, y, 0f);

    protected static HealthBar MakeBar(string tag)
    {
        Slider slider = Make<Slider>(tag);
        slider.maxValue = 1000;
        return slider.gameObject.AddComponent<HealthBar>();
    }
}
