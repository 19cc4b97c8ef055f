/*
 * Tests two remote-bomb addons in one world: after ARE_041, sphere bombs appear only once the
 * attack-start count reaches shootCount, and one damaged by the player makes an enemy half a unit
 * away lose exactly the sphere damage; ARE_051 is then taken on top and checked the same way with
 * cube bombs. Bombs are found by name prefix among every live Custom_zelda_health.
 */
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class AddonDroneBombTests
{
    static Custom_zelda_health[] Bombs(string name)
    {
        return Object.FindObjectsOfType<Custom_zelda_health>().Where(b => b.name.StartsWith(name)).ToArray();
    }

    [Fact]
    public void Special_sphere_and_cube_bombs_are_thrown_every_few_attacks_and_blow_up_enemies_when_hit()
    {
        AddonSupport.World();
        UnityHost.Step(2);
        AddonSupport.Take(Addon_type.RemoteBomb, "ARE_041");
        AddonSupport.NoErrors();

        var sphere = AddonSupport.Addons.addon_RemoteBomb_Core_2_Special_sphere;
        // One attack short of shootCount, so no sphere bomb may exist yet; the single trigger
        // after the wait completes the count.
        for (int i = 0; i < sphere.shootCount - 1; i++) Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start);
        UnityHost.Run(1f);
        Assert.Empty(Bombs("Special_sphere"));
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start);
        UnityHost.Run(1.5f);
        AddonSupport.NoErrors();
        var bombs = Bombs("Special_sphere");
        Assert.Equal(sphere.special_remoteBomb_spawn_amounts, bombs.Length);
        var bomb = bombs[0];
        Assert.True(Vector3.Distance(bomb.transform.position, Vector3.zero) > 2f, "landed at " + bomb.transform.position);

        var enemy = AddonSupport.Foe(bomb.transform.position + new Vector3(0.5f, 0, 0));
        // The player's hit sets the bomb off; the 0.2 s run lets the blast land, and the enemy
        // must lose one blast's damage, no more.
        bomb.Damage(10, AddonSupport.Player.gameObject, 0, 0, Vector3.zero, false);
        UnityHost.Run(0.2f);
        AddonSupport.NoErrors();
        Assert.Equal(enemy.MaximumHealth - sphere.special_remote_bomb_damage, enemy.CurrentHealth);

        AddonSupport.Take(Addon_type.RemoteBomb, "ARE_051");
        AddonSupport.NoErrors();
        var cubeAddon = AddonSupport.Addons.addon_RemoteBomb_Core_2_Support_cube;
        // The full count is fired at once here, with no short-of-count check as for spheres; the
        // sphere addon stays taken alongside.
        for (int i = 0; i < cubeAddon.shootCount; i++) Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start);
        UnityHost.Run(1.5f);
        AddonSupport.NoErrors();
        var cubes = Bombs("Special_cube");
        Assert.Equal(cubeAddon.special_remoteBomb_spawn_amounts, cubes.Length);
        var second = AddonSupport.Foe(cubes[0].transform.position + new Vector3(0.5f, 0, 0));
        cubes[0].Damage(10, AddonSupport.Player.gameObject, 0, 0, Vector3.zero, false);
        UnityHost.Run(0.2f);
        AddonSupport.NoErrors();
        Assert.Equal(second.MaximumHealth - cubeAddon.special_remote_bomb_damage, second.CurrentHealth);
    }
}
