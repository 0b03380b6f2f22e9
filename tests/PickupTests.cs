/*
 * Tests pickups, chests, player damage, GameManager sounds and health bars. Pickup turns on the
 * CollectResourse bool field named by kind through reflection, and each sound is checked by
 * counting the printed "Sound: " line with the clip's name, which MakeGameManager gives each clip
 * field.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PickupTests : GameTest
{
    static CollectResourse Pickup(string kind, float x, Animator stars)
    {
        BoxCollider2D trigger = Trigger("Pickup", x);
        trigger.gameObject.AddComponent<SpriteRenderer>();
        CollectResourse pickup = trigger.gameObject.AddComponent<CollectResourse>();
        pickup.starsAnim = stars;
        typeof(CollectResourse).GetField(kind).SetValue(pickup, true);
        return pickup;
    }

    [Fact]
    public void J34_CollectResourse()
    {
        Player player = MakePlayer(-5f);
        player.health = 300;
        GameManager gameManager = MakeGameManager();
        Slider energy = MakeBar("EnergyBar").GetComponent<Slider>(), shield = MakeBar("ShieldBar").GetComponent<Slider>();
        MakeBar("HealthBar");
        Animator stars = Make<Animator>("Stars");
        stars.enabled = false;
        string[] kinds = { "crystals", "gold", "heatlthPotion", "energyPotion", "shieldPotion" };
        // Pickups stand 3 units apart at 0, 3, 6, 9 and 12, and the player is moved onto each for
        // 0.04 s, which is two steps.
        CollectResourse[] pickups = kinds.Select((kind, i) => Pickup(kind, 3f * i, stars)).ToArray();
        for (int i = 0; i < kinds.Length; i++)
        {
            MoveTo(player, 3f * i);
            Engine.Run(0.04f);
        }
        Assert.Equal(1, gameManager.crystalsQuantity);
        Assert.Equal(1, gameManager.goldQuantity);
        // Gold is destroyed on pickup, while the crystal stays with its sprite and collider off.
        Assert.True(pickups[1] == null);
        Assert.True(stars.enabled);
        Assert.False(pickups[0].GetComponent<SpriteRenderer>().enabled || pickups[0].GetComponent<BoxCollider2D>().enabled);
        // The potions fill health, energy and shield to 1000, which is MakeBar's slider maximum.
        Assert.Equal(1000, player.health);
        Assert.Equal(1000, energy.value);
        Assert.Equal(1000, shield.value);
        foreach (string clip in new[] { "crystal", "healthPotionClip", "energyPotionClip", "shieldPotionClip" })
            Assert.Equal(1, Printed("Sound: " + clip));
    }

    Trunk Chest(float x)
    {
        Trunk trunk = Make<Trunk>("Trunk", x);
        trunk.gameObject.AddComponent<Animator>().enabled = false;
        trunk.gameObject.AddComponent<PolygonCollider2D>();
        trunk.gameObject.AddComponent<SpriteRenderer>();
        trunk.emptyTrunk = Make("EmptyTrunk");
        trunk.emptyTrunk.SetActive(false);
        // The TrunkArea trigger at the chest's x reports the player's presence to the chest it
        // points at.
        Trigger("TrunkArea", x).gameObject.AddComponent<TrunkTrgger>().trunk = trunk.gameObject;
        return trunk;
    }

    [Fact]
    public void J35_Chests()
    {
        Player player = MakePlayer(-5f);
        player.deadEnemy = 3;
        GameManager gameManager = MakeGameManager();
        gameManager.numberOfOpenTrunks = 2;
        Trunk trunk = Chest(0f);
        MoveTo(player, 0f);
        Engine.Run(0.1f);
        Assert.True(trunk.inAreaTrunk && gameManager.inAreaTrunk);
        gameManager.addGold = true;
        // addGold is cleared within a step even while the chest is shut.
        Engine.Step();
        Assert.False(gameManager.addGold);
        // Once open, the chest turns on its animator and drops its collider; the next addGold
        // gives 100 gold, lowers numberOfOpenTrunks from 2 to 1, resets the player's deadEnemy
        // from 3 to 0 and shows the empty chest.
        trunk.open = true;
        Engine.Step();
        Assert.True(trunk.GetComponent<Animator>().enabled);
        Assert.False(trunk.GetComponent<PolygonCollider2D>().enabled);
        gameManager.addGold = true;
        Engine.Run(0.1f);
        Assert.Equal(100, gameManager.goldQuantity);
        Assert.Equal(1, gameManager.numberOfOpenTrunks);
        Assert.Equal(0, player.deadEnemy);
        Assert.True(gameManager.trunkOpen && gameManager.empty && trunk.emptyTrunk.activeSelf);
        Assert.False(trunk.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(1, Printed("Sound: collectGold"));
        MoveTo(player, -5f);
        Engine.Step();
        Assert.False(trunk.inAreaTrunk || gameManager.inAreaTrunk);

        // While a Barbarian body is inside the Check trigger, trunk.looked stays false; moving the
        // body 10 units out sets it true.
        Trigger("Check", 50f).gameObject.AddComponent<CheckIfEnemyAlive>().trunks = trunk.gameObject;
        GameObject barbarian = Body(Make("Barbarian", 50f));
        Engine.Step();
        Assert.False(trunk.looked);
        MoveTo(barbarian.transform, 60f);
        Engine.Step();
        Assert.True(trunk.looked);
    }

    [Fact]
    public void J36_PlayerDamage()
    {
        Player player = MakePlayer();
        player.health = 100;
        player.ApplyDamage(60);
        // ApplyDamage subtracts the amount, and the player is dead once health reaches 0.
        Assert.Equal(40, player.health);
        Assert.False(player.dead);
        player.ApplyDamage(40);
        Assert.True(player.dead);
    }

    [Fact]
    public void J37_GameManagerSounds()
    {
        GameManager gameManager = MakeGameManager();
        FieldInfo[] flags = new[] { "crystalSound", "healthPotion", "energyPotionSound", "shieldPotionSound", "woodBreakingSound", "checkFireExplosion", "magicBlastSound", "collectGoldSound" }
            .Select(typeof(GameManager).GetField).ToArray();
        foreach (FieldInfo flag in flags) flag.SetValue(gameManager, true);
        Engine.Run(0.1f);
        // Each flag plays its clip once and is then cleared.
        Assert.All(flags, flag => Assert.False((bool)flag.GetValue(gameManager)));
        Assert.All(typeof(GameManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)), clip => Assert.Equal(1, Printed("Sound: " + clip.Name)));
    }

    [Fact]
    public void J38_HealthBar()
    {
        Player player = MakePlayer();
        HealthBar health = MakeBar("HealthBar"), energy = MakeBar("EnergyBar");
        energy.GetComponent<Slider>().value = 200;
        player.ApplyDamage(300);
        Engine.Step();
        // The health bar follows the player's health, 1000 − 300 = 700, while the energy bar keeps
        // its 200.
        Assert.Equal(700, health.GetComponent<Slider>().value);
        Assert.Equal(200, energy.GetComponent<Slider>().value);
        // Setting potion and energyPotion refills the player and both bars to 1000 in one Step and
        // clears both flags.
        health.potion = energy.energyPotion = true;
        Engine.Step();
        Assert.Equal(1000, player.health);
        Assert.Equal(1000, health.GetComponent<Slider>().value);
        Assert.Equal(1000, energy.GetComponent<Slider>().value);
        Assert.False(health.potion || energy.energyPotion);
    }
}
