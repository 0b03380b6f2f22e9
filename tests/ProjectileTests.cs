using UnityEngine;
using Xunit;

public class ProjectileTests : GameTest
{
    [Fact]
    public void J21_NinjaArrow()
    {
        Player player = MakePlayer();
        NinjaArrow arrow = Body(Make("Arrow", 3f), -50f).AddComponent<NinjaArrow>();
        arrow.power = 200;
        Engine.Run(0.1f);
        Assert.Equal(800, player.health);
        Assert.True(arrow == null);

        player.activateShield = true;
        NinjaArrow blocked = Body(Make("Arrow", 3f), -50f).AddComponent<NinjaArrow>();
        blocked.power = 200;
        Engine.Run(0.1f);
        Assert.Equal(800, player.health);
        Assert.True(blocked == null);
    }
}
