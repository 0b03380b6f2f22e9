/*
 * Exercises the Enemy component: each test builds a player, a game manager and enemies with
 * GameTest's helpers, advances the scene with Engine.Run or Engine.Step, and reads animator flags,
 * position, colliders and the arm at chosen times. Where the player stands picks the enemy's
 * behaviour, and MakeEnemy's timing fields set when each check holds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    [Fact]
    public void J15_EnemyPatrolAndChase()
    {
        MakePlayer(-6f);
        MakeGameManager();
        Enemy enemy = MakeEnemy("Barbarian", 0f);
        // The player, 6 units to the left, is out of melee reach, so the enemy first chases facing
        // left, then walks back right.
        enemy.fightDistance = 1;
        enemy.protectDistance = 3;
        Engine.Run(0.3f);
        Assert.InRange(enemy.transform.position.x, -2.9f, -0.5f);
        Assert.True(enemy.transform.localScale.x < 0 && enemy.anim.GetBool("Move"));
        Engine.Run(0.5f);
        float x = enemy.transform.position.x;
        Engine.Step();
        // One Step moves it walkSpeed 2 × 0.02 s = 0.04 units.
        Assert.Equal(x + 2 * 0.02f, enemy.transform.position.x, 4);
        Assert.True(enemy.transform.localScale.x > 0 && enemy.anim.GetBool("Walk"));
    }

    [Fact]
    public void J16_EnemyMelee()
    {
        Player player = MakePlayer(-1.5f);
        MakeGameManager();
        Enemy enemy = MakeEnemy("Barbarian", 0f);
        // The player at −1.5 is inside fightDistance 2, so the attack starts at once; the arm
        // shows only after armTimeImpact 0.3 s and is hidden again by 0.58 s.
        Engine.Run(0.06f);
        Assert.True(enemy.anim.GetBool("Attack"));
        Assert.True(enemy.transform.localScale.x < 0);
        Assert.False(enemy.armOfEnemy.activeSelf);
        Engine.Run(0.32f);
        Assert.True(enemy.armOfEnemy.activeSelf);
        Assert.False(enemy.anim.GetBool("Attack"));
        Engine.Run(0.2f);
        Assert.False(enemy.armOfEnemy.activeSelf);

        // A raised shield keeps the arm hidden; a dead player stops attacks and ends in WinPlayer.
        player.activateShield = true;
        for (int frame = 0; frame < 60; frame++)
        {
            Engine.Step();
            Assert.False(enemy.armOfEnemy.activeSelf);
        }
        player.activateShield = false;
        player.dead = true;
        for (int frame = 0; frame < 100; frame++)
        {
            Engine.Step();
            Assert.False(enemy.anim.GetBool("Attack") || enemy.armOfEnemy.activeSelf);
        }
        Assert.True(enemy.anim.GetBool("WinPlayer"));
    }

    [Fact]
    public void Enemy_AttackAnimationFollowsTheDrawByType()
    {
        MakePlayer(-1.5f);
        MakeGameManager();
        Enemy orc = MakeEnemy("Orc", 0f), shieldOrc = MakeEnemy("ShieldOrc", 0f);
        orc.attackTime = shieldOrc.attackTime = 0.1f;
        Engine.Run(0.06f);
        for (int frame = 0; frame < 100; frame++)
        {
            Engine.Step();
            int draw = orc.randomNumber, shieldDraw = shieldOrc.randomNumber;
            // Orc plays Attack below 3, else Attack2; ShieldOrc plays Attack below 3, Attack2
            // below 6, else Attack1, with exactly one flag set on each step.
            Assert.True(orc.anim.GetBool(draw < 3 ? "Attack" : "Attack2") && !orc.anim.GetBool(draw < 3 ? "Attack2" : "Attack"));
            Assert.True(shieldOrc.anim.GetBool(shieldDraw < 3 ? "Attack" : shieldDraw < 6 ? "Attack2" : "Attack1"));
            Assert.Equal(1, new[] { "Attack", "Attack1", "Attack2" }.Count(shieldOrc.anim.GetBool));
        }
    }

    // Hits the enemy as the player's weapon would: what it plays, "Hurt" or "Defending".
    static string Hit(Enemy enemy, string fightType, bool defending = false)
    {
        // Both flags are cleared first so the result shows only this blow, and applyDamage lasts
        // one Step so the blow lands once.
        enemy.anim.SetBool("Hurt", false);
        enemy.anim.SetBool("Defending", false);
        enemy.defending = defending;
        enemy.detectFightType = fightType;
        enemy.applyDamage = true;
        Engine.Step();
        enemy.applyDamage = false;
        return enemy.anim.GetBool("Hurt") ? "Hurt" : enemy.anim.GetBool("Defending") ? "Defending" : "nothing";
    }

    [Fact]
    public void J17_EnemyHitReactions()
    {
        Player player = MakePlayer(-5f);
        MakeGameManager();
        Enemy orc = MakeEnemy("Orc", 0f), dungeon = MakeEnemy("Dungeon", 30f);
        // On a defended blow, repealForce pushes the player, who stands left of the orc, to a
        // negative velocity.
        orc.repealForce = 100;
        Engine.Step();
        Assert.Equal("Hurt", Hit(orc, "simpleFightSword"));
        Assert.Equal("Defending", Hit(orc, "downSwordFight", true));
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.x < 0);
        Assert.Equal("Hurt", Hit(orc, "throwStone"));
        Assert.Equal("Defending", Hit(orc, "throwStone", true));
        // Arrows hurt a defending Orc but not a defending Dungeon; stuffAttack and fireArrow hurt
        // through defence and show their effects.
        Assert.Equal("Hurt", Hit(orc, "throwArrow", true));
        Assert.Equal("Defending", Hit(dungeon, "throwArrow", true));
        Assert.Equal("Hurt", Hit(orc, "stuffAttack", true));
        Assert.True(orc.stuffEffect.enabled);
        Assert.Equal("Hurt", Hit(dungeon, "fireArrow", true));
        Assert.True(dungeon.fireArrowExplosion.activeSelf);
        Engine.Step();
        Assert.Equal(1, Printed("Sound: magicBlast"));
        Assert.Equal(1, Printed("Sound: fireExplosion"));
        Engine.Run(0.5f);
        Assert.False(dungeon.fireArrowExplosion.activeSelf);
    }

    [Fact]
    public void J18_EnemyDeath()
    {
        Player player = MakePlayer(-5f);
        MakeGameManager();
        Enemy enemy = MakeEnemy("Executor", 0f);
        enemy.armOfEnemy.SetActive(true);
        enemy.healthEnemy = 0;
        Engine.Run(1f);
        Assert.True(enemy.anim.GetBool("Die") && enemy.deadEnemy);
        Assert.False(enemy.GetComponent<BoxCollider2D>().enabled || enemy.GetComponent<CircleCollider2D>().enabled || enemy.armOfEnemy.activeSelf);
        Assert.Equal(RigidbodyType2D.Kinematic, enemy.GetComponent<Rigidbody2D>().bodyType);
        Assert.Equal(1, player.deadEnemy);
        // Removal falls between 7.9 s and 8.1 s after death; == null uses Unity's Object equality,
        // which treats a destroyed object as null.
        Engine.Run(6.9f);
        Assert.True(enemy != null);
        Engine.Run(0.2f);
        Assert.True(enemy == null);
    }

    [Fact]
    public void J19_NinjaRangedAttackAndRoll()
    {
        // Seed 3 replaces GameTest's seed 1 for this test's random draws.
        UnityEngine.Random.InitState(3);
        MakePlayer();
        MakeGameManager();
        Enemy ninja = MakeEnemy("Ninja", 8f);
        ninja.isItNinja = true;
        // At 8 units, beyond swordAttackDistance 3, the ninja throws a shuriken.
        ninja.swordAttackDistance = 3;
        ninja.rateShurikenAttack = 2;
        ninja.throwArrowForce = 1500;
        ninja.shurikhenPrefab = Prefab("Shuriken").GetComponent<Rigidbody2D>();
        ninja.shurikhenPosition = ninja.transform;
        // Inside fowardRollDistance 3, the jugernaut rolls with its colliders off and ends past
        // the player, near x −1.6.
        Enemy jugernaut = MakeEnemy("Jugernaut", 1.5f);
        jugernaut.fowardRollDistance = 3;
        jugernaut.speedFowardRoll = 7;
        Engine.Run(0.1f);
        Assert.True(ninja.shurikenThrow);
        Assert.True(jugernaut.anim.GetBool("FowardRoll"));
        Assert.False(jugernaut.GetComponent<BoxCollider2D>().enabled || jugernaut.GetComponent<CircleCollider2D>().enabled);
        Engine.Run(0.4f);
        Assert.InRange(jugernaut.transform.position.x, -1.7f, -1.5f);
        Assert.False(jugernaut.anim.GetBool("FowardRoll"));
        Assert.True(jugernaut.GetComponent<BoxCollider2D>().enabled && jugernaut.GetComponent<CircleCollider2D>().enabled);
        GameObject shuriken = GameObject.FindWithTag("Shuriken");
        // Force-mode AddForce gives −1500 / mass 1 × 0.02 s = −30.
        Assert.Equal(-1500 * 0.02f, shuriken.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Single(GameObject.FindGameObjectsWithTag("Shuriken"));
    }
}
