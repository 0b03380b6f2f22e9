/*
 * Exercises projectiles and flying enemies: thrown stones and arrows against enemies and a dragon,
 * ninja arrows against the player, bats and birds, and the dragon's seeded attack and death
 * sequence. Helpers build a dragon facing the player from a fixed random seed, a stone moving at
 * 50 units per second with a chosen fightType, and a configured bat. Where behaviour depends on
 * UnityEngine.Random, the seed is set before the dragon is made, so its first draw, and with it
 * the tested branch, is fixed.
 */
using UnityEngine;
using Xunit;

public class ProjectileTests : GameTest
{
    // Facing the player; the seed gives its first action.
    static Dragon FacingDragon(int seed)
    {
        // Seeding before MakeDragon fixes the draws it makes, so a given seed picks the same
        // branch on each run.
        UnityEngine.Random.InitState(seed);
        MakePlayer();
        Dragon dragon = MakeDragon(10f, 1f);
        // A 180 degree turn about y flips which way the dragon faces.
        dragon.transform.Rotate(0f, 180f, 0f);
        return dragon;
    }

    [Fact]
    public void Dragon_AdvancesOrFliesAcrossByTheDraw()
    {
        Dragon dragon = FacingDragon(1);
        Engine.Run(0.4f);
        // Seed 1 makes the dragon walk at 3 units per second: from x 10 over 0.4 s it should stand
        // at 10 - 1.2 = 8.8.
        Assert.Equal(10f - 3 * 0.4f, dragon.transform.position.x, 2);
        Engine.Reset();
        // Seed 9 makes it fly: it climbs past y 14 while drifting beyond x -9, and the very next
        // step puts it at (-0.4, 2.61).
        dragon = FacingDragon(9);
        while (dragon.transform.position.y <= 14) Engine.Step();
        Assert.True(dragon.transform.position.x < -9f);
        Engine.Step();
        Assert.Equal(-0.4f, dragon.transform.position.x, 3);
        Assert.Equal(2.61f, dragon.transform.position.y, 3);
    }

    static ThrowStone Throw(string fightType, float x)
    {
        GameObject stone = Make("Stone", x);
        stone.AddComponent<CircleCollider2D>();
        // At 50 units per second a stone made 3 units left of its target covers the gap in 3 / 50
        // = 0.06 s, which is how long the tests run before checking a hit.
        stone.AddComponent<Rigidbody2D>().velocity = new Vector2(50f, 0f);
        ThrowStone throwStone = stone.AddComponent<ThrowStone>();
        throwStone.fightType = fightType;
        return throwStone;
    }

    [Fact]
    public void J20_ThrowStone()
    {
        Player player = MakePlayer(-10f);
        player.PowerFightBow = 50;
        MakeGameManager();
        Enemy barbarian = MakeEnemy("Barbarian", 0f);
        barbarian.enemyPower = 200;
        ThrowStone stone = Throw("throwStone", -3f);
        Engine.Run(0.06f);
        // With PowerFightBow 50 and enemyPower 200 the barbarian is expected at 75 health, marked
        // for damage and recording the stone's fightType.
        Assert.Equal(75, barbarian.healthEnemy);
        Assert.True(barbarian.applyDamage);
        Assert.Equal("throwStone", barbarian.detectFightType);
        // One more step applies the damage: Hurt is raised, applyDamage is cleared and the stone's
        // collider turns off, and the stone is destroyed within 0.2 s.
        Engine.Step();
        Assert.True(barbarian.anim.GetBool("Hurt"));
        Assert.False(barbarian.applyDamage);
        Assert.False(stone.GetComponent<CircleCollider2D>().enabled);
        Engine.Run(0.2f);
        Assert.True(stone == null);
    }

    [Fact]
    public void ThrowStone_DungeonBlocksFromTheFront_FireHitsLand()
    {
        Player player = MakePlayer(-10f);
        player.PowerFightBow = player.PowerFireArrow = player.PowerFireRock = 100;
        MakeGameManager();
        Enemy facing = MakeEnemy("Dungeon", 0f), away = MakeEnemy("Dungeon", 20f), burnt = MakeEnemy("Dungeon", 40f);
        // A scale of -1 on x turns the first and third dungeons toward the incoming stones; the
        // second keeps scale 1.
        facing.transform.localScale = burnt.transform.localScale = new Vector3(-1f, 1f, 1f);
        Dragon dragon = MakeDragon(60f, 0.5f);
        Throw("throwArrow", -3f);
        Throw("throwArrow", 17f);
        Throw("fireArrow", 37f);
        Throw("fireRock", 57f);
        Engine.Run(0.1f);
        // The facing dungeon blocks the plain arrow, keeping 100 health and defending, while the
        // turned-away one and the facing one hit by fire both drop to 0; the fire rock brings the
        // dragon to 320 and shows its new explosion.
        Assert.Equal(100, facing.healthEnemy);
        Assert.True(facing.defending);
        Assert.Equal(0, away.healthEnemy);
        Assert.Equal(0, burnt.healthEnemy);
        Assert.Equal(320, dragon.health);
        Assert.True(dragon.newExplosion.activeSelf);
    }

    [Fact]
    public void J21_NinjaArrow()
    {
        Player player = MakePlayer();
        NinjaArrow arrow = Body(Make("Arrow", 3f), -50f).AddComponent<NinjaArrow>();
        arrow.power = 200;
        NinjaArrow onNinja = Body(Make("Arrow", 23f), -50f).AddComponent<NinjaArrow>();
        Body(Make("Ninja", 20f));
        Engine.Run(0.1f);
        // The arrow with power 200 leaves the player at 800, and the arrow over the ninja is
        // removed as well.
        Assert.Equal(800, player.health);
        Assert.True(arrow == null && onNinja == null);

        // With the shield up, a second power-200 arrow is removed without lowering the 800 health.
        player.activateShield = true;
        NinjaArrow blocked = Body(Make("Arrow", 3f), -50f).AddComponent<NinjaArrow>();
        blocked.power = 200;
        Engine.Run(0.1f);
        Assert.Equal(800, player.health);
        Assert.True(blocked == null);
    }

    BatEnemy Bat(float x, float y, bool bird = false)
    {
        BatEnemy bat = Trigger("Bat", x).gameObject.AddComponent<BatEnemy>();
        bat.gameObject.AddComponent<Animator>();
        MoveTo(bat, x, y);
        // The bat test works its distances and health figures out from these values: speed 5,
        // reach 10 and power 100.
        bat.speedBat = 5;
        bat.attackDistance = 10;
        bat.power = 100;
        bat.isItBird = bird;
        return bat;
    }

    [Fact]
    public void J22_BatEnemy()
    {
        Player player = MakePlayer();
        BatEnemy bat = Bat(11f, 3f), bird = Bat(11.5f, 3f, true);
        Engine.Run(0.2f);
        // The bat holds at 11 until the player comes to 2; then both fliers move 5 × 0.2 = 1 unit
        // toward it, to 10 and 10.5.
        Assert.Equal(11f, bat.transform.position.x);
        MoveTo(player, 2f);
        Engine.Run(0.2f);
        Assert.Equal(10f, bat.transform.position.x, 3);
        Assert.Equal(10.5f, bird.transform.position.x, 3);

        BatEnemy stoneBat = Bat(9f, 3f);
        // Speed 0 keeps the stone bat in place so only its throwing is tested; it throws nothing
        // until the player's Run flag is set, then exactly one stone moving at -2 along x.
        stoneBat.speedBat = 0;
        stoneBat.isItBatWithStone = true;
        stoneBat.stone = Prefab("BatStone").GetComponent<Rigidbody2D>();
        stoneBat.stonePos = stoneBat.transform;
        stoneBat.forceThrow = 100;
        Engine.Run(0.2f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("BatStone"));
        player.anim.SetBool("Run", true);
        Engine.Run(0.2f);
        GameObject stone = Assert.Single(GameObject.FindGameObjectsWithTag("BatStone"));
        Assert.Equal(-2f, stone.GetComponent<Rigidbody2D>().velocity.x, 3);

        MoveTo(bat, 2f);
        Engine.Step();
        // Touching the player with power 100 takes it to 900 health; an arrow at the bat's spot
        // then destroys the bat.
        Assert.Equal(900, player.health);
        Body(Make("Arrow", 2f));
        Engine.Step();
        Assert.True(bat == null);
        // The bird survives with the player 24.5 units ahead and is destroyed at 25.5, so its
        // limit lies between the two.
        MoveTo(player, bird.transform.position.x + 24.5f);
        Engine.Step();
        Assert.True(bird != null);
        MoveTo(player, bird.transform.position.x + 25.5f);
        Engine.Step();
        Assert.True(bird == null);
    }

    [Fact]
    public void J23_Dragon()
    {
        UnityEngine.Random.InitState(4);
        Player player = MakePlayer();
        Dragon dragon = MakeDragon(10f, 1f);
        CircleCollider2D axe = dragon.fireArm.GetComponent<CircleCollider2D>();
        Engine.Run(0.2f);
        // Seed 4 makes the dragon draw 8 and attack; its fire arm collider is off at 0.2 s, on by
        // 0.6 s, off by 1.0 s and on again by 1.58 s.
        Assert.Equal(8, dragon.randomNumber);
        Assert.True(dragon.GetComponent<Animator>().GetBool("Attack"));
        Assert.False(axe.enabled);
        Engine.Run(0.4f);
        Assert.True(axe.enabled);
        Engine.Run(0.4f);
        Assert.False(axe.enabled);

        Engine.Run(0.58f);
        Assert.True(axe.enabled);
        // The two explosion flags are set on separate steps; the damage comes 0.34 s later, from
        // 320 to 240, with count reset to 0.
        dragon.checkExplosion = true;
        Engine.Step();
        dragon.checkExplosion2 = true;
        Engine.Step();
        Assert.Equal(320, dragon.health);
        Assert.True(dragon.explosion.activeSelf);
        Engine.Run(0.34f);
        Assert.Equal(240, dragon.health);
        Assert.Equal(0, dragon.count);
        Assert.False(axe.enabled);

        // At zero health the dragon rises 5 × 0.02 = 0.1 per step and hides border and door; both
        // explosions end within 0.4 s, and touching it sets the player to -2000.
        dragon.health = 0;
        Engine.Step();
        float y = dragon.transform.position.y;
        Engine.Step();
        Assert.Equal(y + 5 * 0.02f, dragon.transform.position.y, 3);
        Assert.False(dragon.border.activeSelf || dragon.door.activeSelf);
        Engine.Run(0.4f);
        Assert.False(dragon.explosion.activeSelf || dragon.newExplosion.activeSelf);
        MoveTo(player, dragon.transform.position.x, dragon.transform.position.y);
        Engine.Step();
        Assert.Equal(-2000, player.health);
    }
}
