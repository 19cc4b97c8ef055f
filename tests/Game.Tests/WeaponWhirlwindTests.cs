using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponWhirlwindTests
{
    internal static GameObject WhirlwindPrefab()
    {
        return WeaponSupport.WeaponPrefab<Weapon_whirlWind>("Weapon_whirlwind", (g, w) =>
        {
            w.MagazineBased = true;
            w.MagazineSize = 10;
            w.TimeBetweenUses = 0.25f;
            w.ReloadTime = 1f;
            w.DamageCaused = 15;
            w.DamageAreaShape = TopDown_Custom_MeleeWeapon.MeleeDamageAreaShapes.Circle;
            w.AreaSize = new Vector3(4, 4, 0);
            w.AreaOffset = Vector3.zero;
            w.TargetLayerMask = LayerMask.GetMask("Enemies");
            w.whirlwind_target_layer = LayerMask.GetMask("Enemies");
            w.whirlwind_animator = g.AddComponent<Animator>();
            w.whirlwind_sound_feedback = WeaponSupport.Child(g, "Sound").AddComponent<MMFeedbacks>();
            w.idel_model = WeaponSupport.Child(g, "Idle");
            w.reload_model = WeaponSupport.Child(g, "Reload");
            w.storming_model = WeaponSupport.Child(g, "Storm");
            w.WalkParticles = new ParticleSystem[0];
        });
    }

    internal static Weapon_whirlWind Equip()
    {
        WeaponSupport.World(am => { am.weapon_whirlwind = WhirlwindPrefab().GetComponent<Weapon_whirlWind>(); am.whirl_button = new GameObject("b").AddComponent<Button>(); });
        UnityHost.Step(2);
        WeaponSupport.Addons.Equip_WhirlWind_weapon();
        UnityHost.Step(2);
        return (Weapon_whirlWind)WeaponSupport.Player.character_handle_weapon_script.CurrentWeapon;
    }

    [Fact]
    public void Whirlwind_spins_while_held_and_its_zone_keeps_hurting_enemies_around_the_player()
    {
        var whirl = Equip();
        var near = WeaponSupport.Enemy(new Vector3(1.5f, 0, 0));
        var near2 = WeaponSupport.Enemy(new Vector3(-1f, 1f, 0));
        var far = WeaponSupport.Enemy(new Vector3(8, 0, 0));

        WeaponSupport.Shoot(true);
        UnityHost.Run(1.1f);
        Assert.Equal(Weapon_whirlWind.State.storming, whirl.whirlwind_state);
        Assert.True(whirl.storming_model.activeSelf);
        WeaponSupport.Shoot(false);
        UnityHost.Run(0.5f);

        WeaponSupport.NoErrors();
        Assert.Equal(Player_weapon_type.Whirlwind, WeaponSupport.Player.player_weapon_type);
        int ticks = (near.MaximumHealth - near.CurrentHealth) / 15;
        Assert.True(ticks >= 3, "ticks " + ticks);
        Assert.Equal(0, (near.MaximumHealth - near.CurrentHealth) % 15);
        Assert.True(near2.CurrentHealth < near2.MaximumHealth);
        Assert.Equal(far.MaximumHealth, far.CurrentHealth);
        Assert.NotEqual(Weapon_whirlWind.State.storming, whirl.whirlwind_state);
    }

    // Holds the spin for a second next to an enemy; returns the damage each tick dealt and how many ticks landed.
    static int Spin(Weapon_whirlWind whirl, out int ticks)
    {
        var enemy = WeaponSupport.Enemy(new Vector3(1.5f, 0, 0));
        var hits = new System.Collections.Generic.List<int>();
        int last = enemy.CurrentHealth;
        WeaponSupport.Shoot(true);
        for (int i = 0; i < 60; i++)
        {
            UnityHost.Step(1);
            if (enemy.CurrentHealth != last) { hits.Add(last - enemy.CurrentHealth); last = enemy.CurrentHealth; }
        }
        WeaponSupport.Shoot(false);
        UnityHost.Run(0.5f);
        Object.Destroy(enemy.gameObject);
        UnityHost.Step(1);
        ticks = hits.Count;
        return hits.Count > 0 && hits.TrueForAll(h => h == hits[0]) ? hits[0] : -1;
    }

    static void Upgrade(System.Action toggle)
    {
        toggle();
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Get_reward);
        UnityHost.Step(2);
    }

    [Fact]
    public void Each_whirlwind_upgrade_switch_changes_the_spin()
    {
        int ticks, plainTicks;
        var whirl = Equip();
        Assert.Equal(15, Spin(whirl, out plainTicks));
        float plainZone = whirl.transform.localScale.x;

        whirl = Equip(); Upgrade(whirl.Big_whirlwind_core_1_1_on_off);
        Assert.Equal(15 + whirl.big_whirwind_core_1_1_damage_up_value, Spin(whirl, out ticks));
        Assert.True(whirl.transform.localScale.x > plainZone);

        whirl = Equip(); Upgrade(whirl.Big_whirlwind_core_1_2_on_off);
        Assert.Equal(15 + whirl.core_1_2_whirlwindDamage, Spin(whirl, out ticks));

        whirl = Equip(); Upgrade(whirl.WhirlWind_common_support_damage_core_1_support_2_on_off);
        Assert.Equal(15 + whirl.support_damage_up_core_1_support_2_value, Spin(whirl, out ticks));

        whirl = Equip(); int size = whirl.MagazineSize; whirl.core_2_1_batterySize_value = 5; whirl.high_speed_whirlwind_core_2_1_atk_speed_up_value = 100; Upgrade(whirl.High_speed_whirlwind_core_2_1_on_off);
        Assert.Equal(size + 5, whirl.MagazineSize);
        Spin(whirl, out ticks);
        Assert.True(ticks > plainTicks, ticks + " vs " + plainTicks);

        // Blade storm: each reload sends the player's sub-weapon's blades out all around, owned by the player
        whirl = Equip();
        var player = WeaponSupport.Player;
        var storm = WeaponSupport.Child(player.gameObject, "Blade_storm_weapon");
        var blades = storm.AddComponent<MoreMountains.Tools.MMSimpleObjectPooler>();
        blades.GameObjectToPool = WeaponSupport.Bullet("Blade", 150f, 0.6f);
        var sub = storm.AddComponent<Custom_weapon>();
        sub._projectileSpawnTransform = storm.transform;
        player.blade_storm_weapon = sub;
        Upgrade(whirl.Whirlwind_mace_core_1_4_on_off);
        Assert.Contains(sub, player.myWeapons);
        var west = WeaponSupport.Enemy(new Vector3(-4, 0, 0));
        whirl.CurrentAmmoLoaded = 0;
        UnityHost.Run(0.4f);
        var out_ = blades.PooledGameObjects.FindAll(b => b.activeSelf);
        Assert.Equal(whirl.BladeStormProjetileNums, out_.Count);
        Assert.All(out_, b => Assert.Equal(whirl.BladeStormDamage, b.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused));
        Assert.All(out_, b => Assert.Same(player.gameObject, b.GetComponent<TopDown_custom_projectile>().GetOwner()));
        UnityHost.Run(0.3f);
        Assert.True(west.CurrentHealth <= west.MaximumHealth - whirl.BladeStormDamage);
        WeaponSupport.NoErrors();
    }
}
