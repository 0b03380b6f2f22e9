/*
 * Drives place-bound game components through a stepped engine and checks what they change:
 * obstacle health and break timing, bridges that move or destroy bodies and kill the player, a
 * speed border, stairs, battle music, a print trigger, timed destruction and eye blinking. Each
 * test builds its own objects with the GameTest helpers and advances time with Engine.Run or
 * Engine.Step. Between steps it moves the player or bodies with MoveTo, so that entering and
 * leaving trigger colliders happens in a known order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlaceTests : GameTest
{
    [Fact]
    public void J26_DestroyObstacle()
    {
        MakeGameManager();
        DestroyObstacle obstacle = Make<DestroyObstacle>("Obstacle");
        // The animator starts disabled so the later assertion shows that breaking the obstacle
        // turns it on.
        obstacle.gameObject.AddComponent<Animator>().enabled = false;
        BoxCollider2D box = obstacle.gameObject.AddComponent<BoxCollider2D>();
        obstacle.health = 10;
        obstacle.damagePerHit = 1;
        // With damageDetect still false, 0.2 s of running must leave all 10 health; once it is
        // set, 10 health at 1 damage per hit must reach 0 within the next 0.2 s.
        Engine.Run(0.2f);
        Assert.Equal(10, obstacle.health);
        obstacle.damageDetect = true;
        Engine.Run(0.2f);
        Assert.Equal(0, obstacle.health);
        Assert.True(obstacle.GetComponent<Animator>().enabled);
        // The box collider outlives the break sound: it is still enabled 0.7 s after damage was
        // switched on and gone 0.2 s later, with the wood sound printed exactly once.
        Engine.Run(0.5f);
        Assert.True(box.enabled);
        Assert.Equal(1, Printed("Sound: woodBreaking"));
        Engine.Run(0.2f);
        Assert.False(box.enabled);
    }

    [Fact]
    public void J27_BreakBridge()
    {
        Player player = MakePlayer(-5f);
        Trigger("Bridge", 0f).gameObject.AddComponent<BreakBridge>();
        GameObject trunk = Body(Make("Trunk", 0.2f));
        BreakBridge enemyBridge = Trigger("Bridge", 100f).gameObject.AddComponent<BreakBridge>();
        enemyBridge.bridgeDestroyEnemy = true;
        enemyBridge.isResourse = true;
        // The resource bridge at x 100 is expected to destroy bodies with these four tags, while
        // the Barbarian made at the same spot must survive it.
        GameObject[] falling = new[] { "Orc", "ShieldOrc", "Crystal", "Potion" }.Select(tag => Body(Make(tag, 100f))).ToArray();
        GameObject barbarian = Body(Make("Barbarian", 100f));
        Engine.Step();
        // The trunk made at 0.2 on the plain bridge ends at 15.2 after one step, a shift of 15
        // along x.
        Assert.Equal(15.2f, trunk.transform.position.x, 3);
        Assert.All(falling, o => Assert.True(o == null));
        Assert.True(barbarian != null);

        // Touching the enemy bridge leaves the player alive; only the plain bridge at 0 kills,
        // sets bridgeDead, raises Jump and switches off both colliders.
        MoveTo(player, 100f);
        Engine.Step();
        Assert.False(player.dead);
        MoveTo(player, 0f);
        Engine.Step();
        Assert.True(player.dead && player.bridgeDead && player.anim.GetBool("Jump"));
        Assert.False(player.GetComponent<BoxCollider2D>().enabled || player.GetComponent<CircleCollider2D>().enabled);
    }

    [Fact]
    public void J28_BorderTrigger()
    {
        Player player = MakePlayer(-5f);
        player.runSpeed = 8;
        Trigger("Border", 0f).gameObject.AddComponent<BorderTrigger>();
        Engine.Step();
        // Before the player reaches the border the speed stays at the 8 it was given; inside it
        // becomes 6 and after leaving it becomes 10, so leaving does not restore the 8.
        Assert.Equal(8, player.runSpeed);
        MoveTo(player, 0f);
        Engine.Run(0.1f);
        Assert.Equal(6, player.runSpeed);
        MoveTo(player, -5f);
        Engine.Step();
        Assert.Equal(10, player.runSpeed);
    }

    [Fact]
    public void J29_CheckStairs()
    {
        Player player = MakePlayer(-5f);
        EdgeCollider2D ground = Make<EdgeCollider2D>("StairGround", 50f);
        Trigger("Stairs", 0f).gameObject.AddComponent<CheckStairs>().groundOfStair = ground.gameObject;
        MoveTo(player, 0f);
        Engine.Run(0.1f);
        Assert.True(player.stairs);
        Assert.False(ground.enabled);
        MoveTo(player, -5f);
        Engine.Step();
        Assert.False(player.stairs);
        // Leaving the stairs gives an upward push while the ground stays off; the ground returns
        // within the following 0.12 s.
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.y > 0f);
        Assert.False(ground.enabled);
        Engine.Run(0.12f);
        Assert.True(ground.enabled);
    }

    [Fact]
    public void J30_BattleSound()
    {
        Player player = MakePlayer(-5f);
        GameManager gameManager = MakeGameManager();
        BoxCollider2D trigger = Trigger("Battle", 0f);
        BattleSound battle = trigger.gameObject.AddComponent<BattleSound>();
        battle.battleSound = Make<AudioSource>("Music");
        battle.butterflySound = Make<AudioSource>("Music");
        battle.butterflySound.Play();
        Engine.Step();
        MoveTo(player, 0f);
        Engine.Step();
        Assert.True(battle.battleSound.isPlaying && !battle.butterflySound.isPlaying);
        Assert.True(gameManager.battleSound);
        // The trigger collider is disabled on entry, so leaving and re-entering after the music is
        // stopped must not start it again.
        Assert.False(trigger.enabled);
        battle.battleSound.Stop();
        MoveTo(player, -5f);
        Engine.Step();
        MoveTo(player, 0f);
        Engine.Step();
        Assert.False(battle.battleSound.isPlaying);
    }

    [Fact]
    public void J31_Trigger()
    {
        Player player = MakePlayer(-5f);
        Trigger("Trigger", 0f).gameObject.AddComponent<Trigger>();
        GameObject a = Body(Make("a", 5f)), other = Body(Make("b", 10f));
        MoveTo(player, 0f);
        Engine.Step();
        MoveTo(a.transform, 0f);
        MoveTo(other.transform, 0f);
        Engine.Step();
        // Three objects enter the trigger, first the player and then both bodies on the same step,
        // yet two prints are expected.
        Assert.Equal(2, Printed("Ihuuuuu!"));
    }

    [Fact]
    public void J32_DestroyOnTime()
    {
        MakePlayer();
        GameObject stone = Make<DestroyOnTime>("Stone", 30f).gameObject;
        DestroyOnTime arrow = Make<DestroyOnTime>("Arrow", -10f);
        arrow.arrowOrNot = true;
        Engine.Run(1f);
        Assert.True(stone != null && arrow != null);
        // The arrow lives through 1 s and is removed only once moved to x -18.5; the stone lasts
        // past that and is gone after 1.1 s more.
        MoveTo(arrow, -18.5f);
        Engine.Step();
        Assert.True(arrow == null);
        Assert.True(stone != null);
        Engine.Run(1.1f);
        Assert.True(stone == null);
    }

    [Fact]
    public void J33_Eyes()
    {
        Animator anim = Make<Animator>("Eyes");
        anim.gameObject.AddComponent<Eyes>().maxRandomTime = 1f;
        string frames = "";
        // 300 steps are recorded as o for open and - for shut; splitting on one mark gives the
        // runs of the other.
        for (int frame = 0; frame < 300; frame++)
        {
            Engine.Step();
            frames += anim.GetBool("OpenEyes") ? "o" : "-";
        }
        string[] open = frames.Split('-', System.StringSplitOptions.RemoveEmptyEntries);
        string[] waits = frames.Split('o', System.StringSplitOptions.RemoveEmptyEntries);
        Assert.True(open.Length >= 3);
        // The last open run is skipped because the loop can end in its middle; every other must
        // last at least 12 frames, and with maxRandomTime 1 no shut wait may exceed 50 frames.
        Assert.All(open.SkipLast(1), run => Assert.True(run.Length >= 12));
        Assert.All(waits, run => Assert.True(run.Length <= 50));
    }
}
