using System.Collections.Generic;
using System.IO;
using Dorsatra.Roguelike.TopDown_Custom;
using DamageNumbersPro;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;

// The player the way the game's player prefab holds it, and the scene singletons its code reads in a run.
public static class PlayerSupport
{
    // A fresh world and save: avatar chosen, no soul codes equipped, aim mode off.
    public static void Reset(string avatar = "Normal")
    {
        TestWorld.Reset();
        UnityHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "player_" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(UnityHost.PersistentDataPath);
        MMEventManager.Clear();
        DarkTonic.MasterAudio.MasterAudio.ResetState();
        DamageNumber.Spawned.Clear();
        Infinity_mode_game_manager.instance = null;
        ES3.Save("Selected_avatar", avatar);
        ES3.Save("Equiped_soul_codes", new List<string>());
        ES3.Save("Auto_aim_mode", Auto_aim_mode.None);
    }

    // Scene singletons a run holds: pools, addon and soul-code managers, damage numbers, status numbers, revive marks, input.
    public static void World()
    {
        // The data manager persists from the title, which has already checked the save.
        new GameObject("Infinity_mode_data_manager").AddComponent<Infinity_mode_data_manager>();
        Infinity_mode_data_manager.Instance.Check_all_data();
        UnityHost.Batch(() =>
        {
            var pools = new GameObject("Global_pools");
            foreach (var n in new[] { "random_single_relic_pooler", "SoulcodeGroundAxeHitPool" })
                Child(pools, n).AddComponent<MMSimpleObjectPooler>().GameObjectToPool = UnityHost.Prefab(n + "_item");

            new GameObject("GameManager").AddComponent<GameManager>();
            new GameObject("InputManager").AddComponent<InputManager>();
            new GameObject("Input_device_checker").AddComponent<Input_device_checker>();
            new GameObject("Status_effect_manager").AddComponent<Status_effect_manager>();
            new GameObject("PolyNav2D").AddComponent<PolyNav.PolyNav2D>();

            var addons = new GameObject("Addon_manager").AddComponent<Addon_manager>();
            addons.addon_collector = new GameObject("Addon_collector");
            Child(addons.addon_collector, "Duo_collector");
            for (int i = 0; i < 3; i++)
            {
                var gem = Child(addons.gameObject, "Gem" + i);
                gem.AddComponent<UnityEngine.UI.Image>();
                var counter = gem.AddComponent<CheckGemRecover>();
                counter.frameUI = Child(gem, "Frame").AddComponent<UnityEngine.UI.Image>();
                counter.gem_on = i == 0;
                addons.gemCounters.Add(counter);
            }

            var codes = new GameObject("SoulCodeManager").AddComponent<SoulCodeManager>();
            codes.soulcode_sets = new Soulcode_set[0]; codes.code_pairs = new Soul_code_pair[0];

            var ui = new GameObject("Damage_ui_manager").AddComponent<Damage_ui_manager>();
            ui.physical_attack_damage = Number("physical"); ui.elemental_attack_damage = Number("elemental");
            ui.summon_attack_damage = Number("summon"); ui.elemental_damage_immune_text = Number("elemental_immune");
            ui.summon_damage_immune_text = Number("summon_immune"); ui.player_critical_attack_damage = Number("critical");
            ui.player_reverseCritical_attack_damage = Number("reverse_critical"); ui.player_hit_damage = Number("hit");
            ui.player_heal_number = Number("heal"); ui.player_discript_number = Number("discript");

            var drops = new GameObject("Drop_item_manager").AddComponent<Drop_item_manager>();
            drops.item_names.Add("Ethereum");
            drops.drop_item_sprites.Add(null);
            drops.drop_item_pool = drops.gameObject.AddComponent<MMSimpleObjectPooler>();
            drops.drop_item_pool.GameObjectToPool = UnityHost.Prefab("Drop_item", go =>
            {
                go.AddComponent<SpriteRenderer>();
                go.AddComponent<TrailRenderer>();
                go.AddComponent<CircleCollider2D>();
                go.AddComponent<Drop_item>().lightObject = Child(go, "Light");
            });

            var marks = new GameObject("ReviveMarkManager").AddComponent<ReviveMarkManager>();
            marks.reviveMarks = new[] { Child(marks.gameObject, "mark0"), Child(marks.gameObject, "mark1") };
            marks.insideMarks = new[] { Child(marks.gameObject, "inside0"), Child(marks.gameObject, "inside1") };
        });
    }

    // The player prefab: character, controller, health, movement, dash, weapon handle, model and a main weapon.
    public static TopDown_custom_myCharacter Player(Vector3 position)
    {
        TopDown_custom_myCharacter player = null;
        UnityHost.Batch(() =>
        {
            var go = new GameObject("Player");
            go.tag = "Player";
            go.layer = LayerMask.NameToLayer("Player");
            go.transform.position = position;
            go.AddComponent<Rigidbody2D>();
            go.AddComponent<CircleCollider2D>().radius = 0.5f;
            go.AddComponent<TopDownController2D>();
            var model = Child(go, "KoalaModel");
            model.AddComponent<SpriteRenderer>();
            var animator = model.AddComponent<Animator>();
            var health = go.AddComponent<TopDown_custom_health>();
            health.InitialHealth = 100; health.MaximumHealth = 100; health.Model = model;
            player = go.AddComponent<TopDown_custom_myCharacter>();
            player.CharacterType = Character.CharacterTypes.Player;
            player.PlayerID = "Player1";
            player.CharacterAnimator = animator;
            player.revive_effect = Child(go, "Revive_effect");
            player.revive_effect.SetActive(false);
            player.burning_attacker = Attacker(go, "Burning_attacker"); player.blueBurning_attacker = Attacker(go, "BlueBurning_attacker");
            player.poison_attacker = Attacker(go, "Poison_attacker"); player.ruin_attacker = Attacker(go, "Ruin_attacker");
            player.disaster_attacker = Attacker(go, "Disaster_attacker"); player.freeze_support_attacker = Attacker(go, "Freeze_support_attacker");
            player.elec_pause_attacker = Attacker(go, "Elec_pause_attacker"); player.poisonExplosion_attacker = Attacker(go, "PoisonExplosion_attacker");
            player.reviveExplosion_pooler = Child(go, "ReviveExplosionPool").AddComponent<MMSimpleObjectPooler>();
            player.reviveExplosion_pooler.GameObjectToPool = UnityHost.Prefab("Revive_explosion");
            Child(go, "Pad_aim_reticle");
            go.AddComponent<CharacterOrientation2D>();
            go.AddComponent<TopDown_custom_movement>();
            go.AddComponent<TopDown_custom_dash>();
            go.AddComponent<Custom_handle_weapon>();
            var iceShield = go.AddComponent<Ice_shield_skill_ability>();
            iceShield.enabled = false;
            if (Addon_manager.instance != null) Addon_manager.instance.ice_shield_skill_ability = iceShield;
        });
        player.character_handle_weapon_script.ChangeWeapon(Gun(), "Gauntlet");
        return player;
    }

    // The gauntlet (Weapon_gun) prefab: model, aim, missile launcher for wolves, and its bullet pool.
    public static Weapon_gun Gun()
    {
        Weapon_gun gun = null;
        UnityHost.Prefab("Gauntlet", go =>
        {
            Child(Child(Child(go, "Model"), "Weapon"), "Square").AddComponent<SpriteRenderer>();
            go.AddComponent<WeaponAim2D>();
            go.AddComponent<Gauntlet_input_changer>();
            go.AddComponent<TwoDHomingMissiles.MissileLaunchScript>();
            var pool = go.AddComponent<MMSimpleObjectPooler>();
            pool.GameObjectToPool = Bullet("Gun_bullet", 100f, 10).gameObject;
            pool.PoolSize = 5;
            gun = go.AddComponent<Weapon_gun>();
            gun.bullet_speed = new Kryz.CharacterStats.StatVariable(); gun.fireBullet_speed = new Kryz.CharacterStats.StatVariable();
            gun.reload_time = new Kryz.CharacterStats.StatVariable(); gun.spread_size = new Kryz.CharacterStats.StatVariable();
            gun.knockback_value = new Kryz.CharacterStats.StatVariable(); gun.attack_speed = new Kryz.CharacterStats.StatVariable();
            gun.ObjectPooler = pool;
            gun.TriggerMode = Weapon.TriggerModes.Auto;
            gun.TimeBetweenUses = 0.5f;
            gun.MagazineBased = true; gun.MagazineSize = 6; gun.CurrentAmmoLoaded = 6; gun.ReloadTime = 1f;
            gun.wolfPooler = Child(go, "WolfPool").AddComponent<MMSimpleObjectPooler>();
        });
        return gun;
    }

    // A player bullet prefab: projectile, damage on touch against enemies, trigger collider, one-hit health (its pierce count).
    public static TopDown_custom_projectile Bullet(string name, float speed, int damage)
    {
        TopDown_custom_projectile bullet = null;
        UnityHost.Prefab(name, go =>
        {
            go.tag = "Projectile";
            go.layer = LayerMask.NameToLayer("Projectile");
            go.AddComponent<CircleCollider2D>().radius = 0.25f;
            go.GetComponent<CircleCollider2D>().isTrigger = true;
            go.AddComponent<Rigidbody2D>().isKinematic = true;
            bullet = go.AddComponent<TopDown_custom_projectile>();
            bullet.Speed = speed;
            bullet.Direction = Vector3.right;
            bullet.LifeTime = 3f;
            bullet.FixScale = true;
            bullet.BounceLayers = LayerMask.GetMask("Obstacles");
            bullet.BoundsBasedOn = MMObjectBounds.WaysToDetermineBounds.Collider2D;
            var touch = go.AddComponent<TopDown_Custom_DamageOnTouch>();
            touch.TargetLayerMask = LayerMask.GetMask("Enemies", "Obstacles");
            touch.DamageCaused = damage;
            touch.DamageTakenDamageable = 1; touch.DamageTakenNonDamageable = 1;
            touch.InvincibilityDuration = 0f; touch.DamageTakenInvincibilityDuration = 0f;
            touch.DamageCausedKnockbackForce = Vector3.zero;
            touch.is_block_same_enemy_hitted = true;
            var health = go.AddComponent<Health>();
            health.InitialHealth = 1; health.MaximumHealth = 1;
        });
        return bullet;
    }

    // An enemy on the Enemies layer with the game's custom character and health.
    public static TopDown_custom_character Enemy(Vector3 position, int hp, System.Action<TopDown_custom_health> setup = null)
    {
        TopDown_custom_character enemy = null;
        UnityHost.Batch(() =>
        {
            var go = new GameObject("Enemy");
            go.tag = "Enemy";
            go.layer = LayerMask.NameToLayer("Enemies");
            go.transform.position = position;
            go.AddComponent<Rigidbody2D>();
            go.AddComponent<CircleCollider2D>().radius = 0.5f;
            go.AddComponent<TopDownController2D>();
            var model = Child(go, "Model");
            var health = go.AddComponent<TopDown_custom_health>();
            health.InitialHealth = hp; health.MaximumHealth = hp; health.Model = model;
            setup?.Invoke(health);
            enemy = go.AddComponent<TopDown_custom_character>();
            enemy.CharacterType = Character.CharacterTypes.AI;
            enemy.status_effects_parent = Child(go, "Status_effects");
            var fx = enemy.status_effects_parent.AddComponent<Status_effects_collector>();
            fx.disaster_effect = Effect(fx.gameObject, "Disaster"); fx.ruin_effect = Effect(fx.gameObject, "Ruin");
            fx.poison_effect = Effect(fx.gameObject, "Poison"); fx.poisonExplosion = Effect(fx.gameObject, "PoisonExplosion");
            fx.duoPoisonExplosion = Effect(fx.gameObject, "DuoPoisonExplosion");
            fx.freeze_effect = Child(fx.gameObject, "Freeze"); fx.redBurning_effct = Child(fx.gameObject, "RedBurning");
            fx.blueBurning_effect = Child(fx.gameObject, "BlueBurning"); fx.elec_pause_effect = Child(fx.gameObject, "ElecPause");
            foreach (Transform t in fx.transform) t.gameObject.SetActive(false);
            go.AddComponent<TopDown_custom_movement>();
            go.AddComponent<Dorsatra.Roguelike.Enemy_info>();
        });
        return enemy;
    }

    // The run manager's state that the aim and hit code reads (auto-aim mode, combat state, active enemies). Its object stays
    // inactive: the run itself (waves, timer, HUD) is the run job's, so only the instance the scene would publish is set here.
    public static Infinity_mode_game_manager RunManager()
    {
        var go = new GameObject("Infinity_mode_game_manager");
        go.SetActive(false);
        var run = go.AddComponent<Infinity_mode_game_manager>();
        Infinity_mode_game_manager.instance = run;
        run.state = Combat_state.Ordinary;
        return run;
    }

    public static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    // The player's dot/status attackers: the instigators its status effects damage with.
    static GameObject Attacker(GameObject player, string name)
    {
        var go = Child(player, name);
        go.tag = "Special_dot_attacker";
        return go;
    }

    static ParticleSystem Effect(GameObject parent, string name) { return Child(parent, name).AddComponent<ParticleSystem>(); }

    static DamageNumber Number(string name) { return UnityHost.Prefab("DN_" + name).AddComponent<DamageNumber>(); }
}
