/*
 * Tests level building: the enemy, tile and plant generators, sorting order, the barrel spawner,
 * the enemy-to-trunk collision and obstacle damage. Generated objects are found by tag, and Xs and
 * AssertSpaced check their x positions, so each prefab is tagged to match what is looked up.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    static float[] Xs(string tag) => GameObject.FindGameObjectsWithTag(tag).Select(o => o.transform.position.x).ToArray();

    static void AssertSpaced(float[] xs, float minDistance)
    {
        Assert.All(xs, x => Assert.True(x > minDistance));
        // Each x must match only itself within minDistance, so two objects closer than that, or at
        // the same x, fail; for example, 10 and 14 with minDistance 5 give a count of 2.
        Assert.All(xs, a => Assert.Equal(1, xs.Count(b => Mathf.Abs(a - b) <= minDistance)));
    }

    [Fact]
    public void J11_InstantiateRandomEnemy()
    {
        MakePlayer();
        InstantiateRandomEnemy generator = Make<InstantiateRandomEnemy>("Generator");
        generator.enableEnemyGeneration = true;
        generator.prefabsTypeOfEnemy = new[] { Prefab("Enemy").transform };
        generator.numberOfRandomEnemies = 4;
        generator.minDistance = 5;
        generator.distanceOfScene = 2100;
        generator.enableBagroundGenerator = true;
        generator.enableRandomBaground = true;
        generator.distanceBetweenBagrounds = 20;
        generator.positionOfBagroundY = -2;
        generator.exampleOfInstantiateUnitGround = Make("FirstTile").transform;
        generator.prefabOfUnitsGround = new[] { Prefab("Tile").transform, Prefab("Tile").transform };
        generator.endBagroundPrefab = Prefab("End").transform;
        Engine.Step();
        float[] enemies = Xs("Enemy");
        Assert.Equal(4, enemies.Length);
        Assert.All(enemies, x => Assert.True(x < 2100));
        AssertSpaced(enemies, 5);
        // Tiles come every distanceBetweenBagrounds of 20 units: one at 20 after the first step,
        // then 20 through 2060, which makes 103 tiles, with the end piece at 2080, 20 short of
        // distanceOfScene 2100.
        Assert.Equal(new float[] { 20 }, Xs("Tile"));
        Engine.Run(2.2f);
        Assert.Equal(103, Xs("Tile").Length);
        Assert.Equal(new float[] { 2080 }, Xs("End"));
    }

    [Fact]
    public void J12_InstantiatePlants()
    {
        InstantiatePlants plants = Make<InstantiatePlants>("Plants");
        plants.typeOfPlantsPrefabs = new[] { Prefab("High").transform, Prefab("Low").transform };
        plants.numberOfInstaniatePlants = 6;
        plants.distanceOfGround = 60;
        plants.minDistance = 4;
        plants.isItBat = true;
        Engine.Step();
        GameObject[] high = GameObject.FindGameObjectsWithTag("High"), low = GameObject.FindGameObjectsWithTag("Low");
        Assert.Equal(6, high.Length + low.Length);
        Assert.All(high, o => Assert.True(o.transform.position.y >= 1.55f));
        Assert.All(low, o => Assert.True(o.transform.position.y < 1.55f && o.transform.position.y >= -1.7f));
        AssertSpaced(Xs("High").Concat(Xs("Low")).ToArray(), 4);
    }

    [Fact]
    public void J13_RandomOderLayer()
    {
        SpriteRenderer ground = Make<SpriteRenderer>("Ground");
        SpriteRenderer sprite = Make<SpriteRenderer>("Plant");
        sprite.gameObject.AddComponent<RandomOderLayer>().ground = ground;
        Engine.Step();
        Assert.InRange(sprite.sortingOrder, -9999, 0);
        Assert.Equal(sprite.sortingOrder + 1, ground.sortingOrder);
    }

    [Fact]
    public void J14_Barrels()
    {
        Player player = MakePlayer(-5f);
        InstantiateBarrels barrels = Make<InstantiateBarrels>("BarrelSpawner", 20f);
        barrels.prefab = Prefab("Barrel").GetComponent<Rigidbody2D>();
        barrels.numberOfBarrel = 3;
        barrels.rateTime = 0.5f;
        barrels.force = 100;
        // The Start trigger reports a "Player" entry to the object tagged BarrelSpawner, which
        // only then starts spawning.
        OnTriggerEnter start = Trigger("Start", 0f).gameObject.AddComponent<OnTriggerEnter>();
        start.nameOfTrigger = "Player";
        start.nameOfSendInfoObject = "BarrelSpawner";
        Engine.Run(0.5f);
        // Nothing spawns while the player is away; once the player is on the trigger, one barrel
        // appears within 0.1 s, and spawning stops at numberOfBarrel 3.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Barrel"));
        player.transform.position = new Vector3(0f, 0f, 0f);
        Engine.Run(0.1f);
        Assert.Single(GameObject.FindGameObjectsWithTag("Barrel"));
        Engine.Run(2f);
        GameObject[] made = GameObject.FindGameObjectsWithTag("Barrel");
        Assert.Equal(3, made.Length);
        // A force of 100 in Force mode gives 100 / mass 1 × 0.02 s = 2 units per second, to the
        // left.
        Assert.All(made, b => Assert.Equal(-2f, b.GetComponent<Rigidbody2D>().velocity.x, 3));
    }

    [Fact]
    public void J24_CollisionEnemy()
    {
        MakePlayer(-20f);
        MakeGameManager();
        Enemy enemy = MakeEnemy("Orc", 0f);
        enemy.gameObject.AddComponent<CollisionEnemy>();
        PolygonCollider2D trunk = Make<PolygonCollider2D>("Trunk", 0.5f);
        // The trunk's default one-unit box at 0.5 touches the enemy's box at 0, so the trunk is
        // turned off; after it moves away it comes back between 0.7 s and 0.8 s.
        Engine.Step();
        Assert.False(trunk.enabled);
        trunk.transform.position = new Vector3(10f, 0f, 0f);
        Engine.Run(0.7f);
        Assert.False(trunk.enabled);
        Engine.Run(0.1f);
        Assert.True(trunk.enabled);

        trunk.transform.position = new Vector3(0.5f, 0f, 0f);
        Engine.Step();
        // If the enemy is at health 0 when the trunk leaves, the trunk stays off for the whole
        // second.
        enemy.healthEnemy = 0;
        trunk.transform.position = new Vector3(10f, 0f, 0f);
        Engine.Run(1f);
        Assert.False(trunk.enabled);
    }

    [Fact]
    public void J25_ObstaclesDamage()
    {
        Player player = MakePlayer();
        player.PowerFight1 = 50;
        MakeGameManager();
        GameObject rock = Make("Obstacle", 3f);
        rock.AddComponent<Animator>().enabled = false;
        CircleCollider2D circle = rock.AddComponent<CircleCollider2D>();
        Rigidbody2D body = rock.AddComponent<Rigidbody2D>();
        body.velocity = new Vector2(-50f, 0f);
        ObstaclesDamage obstacle = rock.AddComponent<ObstaclesDamage>();
        obstacle.powerOfObstacles = 200;
        obstacle.forceOfHit = 100;
        // At −50 units per second the rock covers 1 unit per 0.02 s step and reaches the player
        // within 0.1 s, taking powerOfObstacles 200 once, so 1000 becomes 800.
        Engine.Run(0.1f);
        Assert.Equal(800, player.health);
        body.velocity = new Vector2(0f, 0f);
        rock.transform.position = new Vector3(0.5f, 0f, 0f);
        Engine.Run(0.2f);
        // Resting against the rock, the player is pushed right by forceOfHit and loses no more
        // health.
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.x > 1f);

        // A Fight1 hit takes (50 / 2) x 3 = 75; the second breaks it, once.
        GameObject sword = Body(Make("Fight1", 10f));
        // The sword leaves between hits so each entry counts as a new hit; at 75 a hit, a result
        // of −50 means the rock began at 100.
        for (int hit = 0; hit < 2; hit++)
        {
            sword.transform.position = rock.transform.position;
            Engine.Step();
            sword.transform.position = new Vector3(10f, 0f, 0f);
            Engine.Step();
        }
        Assert.Equal(-50, obstacle.health);
        Assert.True(rock.GetComponent<Animator>().enabled);
        Assert.False(circle.enabled);
        Engine.Run(0.2f);
        Assert.Equal(1, Printed("Sound: woodBreaking"));
        Assert.Equal(800, player.health);
        // With the player at 19, the broken rock is destroyed within one Step.
        player.transform.position = new Vector3(19f, 0f, 0f);
        Engine.Step();
        Assert.True(rock == null);
    }
}
