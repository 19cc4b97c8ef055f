using System;
using System.Collections.Generic;
using System.Reflection;
using BansheeGz.BGDatabase;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The run scene the addon tests need: managers, the addon connector UI as its prefab holds it, the player with a weapon, enemies.
public static class AddonSupport
{
    public static Addon_manager Addons;
    public static Addon_connector_ui Connector;
    public static TopDown_custom_myCharacter Player;
    public static Infinity_mode_game_manager Run;

    // The scene's plain references that a prefab holds and the code only plays or pools: feedbacks, effect pools, holders.
    public static void Fill(Component c)
    {
        foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var v = f.GetValue(c);
            if (v != null && !(v is UnityEngine.Object o && o == null)) continue;
            if (f.FieldType == typeof(MoreMountains.Feedbacks.MMFeedbacks)) f.SetValue(c, PlayerSupport.Child(c.gameObject, f.Name).AddComponent<MoreMountains.Feedbacks.MMFeedbacks>());
            else if (f.FieldType == typeof(MMSimpleObjectPooler)) f.SetValue(c, Pool(c.gameObject, f.Name, Effect));
            else if (f.FieldType == typeof(GameObject)) f.SetValue(c, PlayerSupport.Child(c.gameObject, f.Name));
            else if (f.FieldType == typeof(ParticleSystem)) f.SetValue(c, PlayerSupport.Child(c.gameObject, f.Name).AddComponent<ParticleSystem>());
            else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
        }
    }

    static GameObject effect;
    static GameObject Effect
    {
        get
        {
            if (effect == null) effect = UnityHost.Prefab("Effect", g => { g.AddComponent<MMPoolableObject>(); g.AddComponent<LightningBolt2D>(); g.AddComponent<ParticleSystem>(); });
            return effect;
        }
    }

    public static MMSimpleObjectPooler Pool(GameObject parent, string name, GameObject prefab)
    {
        var pool = PlayerSupport.Child(parent, name).AddComponent<MMSimpleObjectPooler>();
        pool.GameObjectToPool = prefab; pool.PoolSize = 10; pool.PoolCanExpand = true;
        return pool;
    }

    // addons: puts the element's addon components under Addon_collector (as the scene holds them) before Awake runs.
    public static TopDown_custom_myCharacter World(Action<GameObject> addons = null, Action<TopDown_custom_myCharacter> player = null)
    {
        PlayerSupport.Reset();
        BGRepo.DataPath = DataFile();
        BGRepo.Reset();
        ES3.Save("Language", "English");
        UnityHost.Batch(() =>
        {
            PlayerSupport.World();
            var pools = GameObject.Find("Global_pools");
            foreach (var n in new[] { "AxeArriveParticlePool" })
                PlayerSupport.Child(pools, n).AddComponent<MMSimpleObjectPooler>().GameObjectToPool = UnityHost.Prefab(n + "_item", g => g.AddComponent<MMPoolableObject>());
            new GameObject("EventSystem").AddComponent<EventSystem>();
            new GameObject("PolyNav2D").AddComponent<PolyNav.PolyNav2D>();
            new GameObject("Global_volume").AddComponent<UnityEngine.Rendering.Volume>().profile.Add<UnityEngine.Rendering.Universal.ColorAdjustments>();
            var adm = new GameObject("AddressableDataManager").AddComponent<AddressableDataManager>();
            adm.enabled = false;
            adm.UpgradeNodeAtlas = new UnityEngine.U2D.SpriteAtlas();
            var security = new GameObject("Security_level_manager").AddComponent<Security_level_manager>();
            security.enabled = false;
            security.random_penalty_text = PlayerSupport.Child(security.gameObject, "Random_penalty").AddComponent<TextMeshProUGUI>();
            new GameObject("Damage_meter_manager").AddComponent<Damage_meter_manager>();
            var test = new GameObject("Addon_testManager").AddComponent<Addon_testManager>();
            test.addonTestPanel = PlayerSupport.Child(test.gameObject, "Addon_test_panel");
            test.addonTestPanel.SetActive(false);

            var am = GameObject.Find("Addon_manager");
            Addons = am.GetComponent<Addon_manager>();
            Addons.gameVersion = Addon_manager.AddonNum.Standard_6;
            Addons.interactable_button_guide = PlayerSupport.Child(am, "Interact_guide");
            Addons.addon_connector_button_parent = PlayerSupport.Child(am, "Connector_buttons");
            Addons.Weapon_buttons = new Button[0];
            Addons.test_objects = new GameObject[0];
            Addons.current_popup_rewards = new List<Reward_base>();
            Addons.addon_connector_ui = BuildConnector(am);
            addons?.Invoke(Addons.addon_collector);
            Fill(Addons);
            foreach (var a in Addons.addon_collector.GetComponentsInChildren<Addon_base>(true)) Fill(a);
            Run = RunManager();
        });
        Player = PlayerSupport.Player(Vector3.zero);
        if (Player.CharacterModel == null) Player.CharacterModel = Player.transform.Find("KoalaModel").gameObject;
        foreach (var f in typeof(TopDown_custom_myCharacter).GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (f.FieldType == typeof(GameObject) && f.Name.ToLower().EndsWith("attacker") && f.GetValue(Player) as GameObject == null)
                f.SetValue(Player, PlayerSupport.Child(Player.gameObject, f.Name));
        UnityHost.Batch(() =>
        {
            var weapon = UnityHost.Prefab("Main_weapon", g => { g.AddComponent<TopDown_custom_weapon>(); g.AddComponent<WeaponAim2D>(); PlayerSupport.Child(g, "Model"); });
            var handle = Player.GetComponent<Custom_handle_weapon>();
            handle.WeaponAttachment = Player.transform;
            handle.ChangeWeapon(weapon.GetComponent<TopDown_custom_weapon>(), "Main");
            // what a main weapon's own set-up does (Weapon_gun, Weapon_hammer …): publish itself and its aim to the player
            Player.myCurrentCustomMainWeapon = (TopDown_custom_weapon)handle.CurrentWeapon;
            Player.myCurrentCustomMainWeaponAimScript = handle.CurrentWeapon.GetComponent<WeaponAim>();
            player?.Invoke(Player);
        });
        return Player;
    }

    static string DataFile()
    {
        var dir = new System.IO.DirectoryInfo(AppContext.BaseDirectory);
        while (dir != null && !System.IO.File.Exists(System.IO.Path.Combine(dir.FullName, "src", "Data", "game_database.json"))) dir = dir.Parent;
        return dir == null ? "/work/main/src/Data/game_database.json" : System.IO.Path.Combine(dir.FullName, "src", "Data", "game_database.json");
    }

    // The run manager under Level/Managers with the children its Awake finds. The run itself (its Start: map, waves, timer) is the
    // run job's, so the component stays disabled: its Awake runs and it hosts the coroutines the reward code starts on it.
    static Infinity_mode_game_manager RunManager()
    {
        new GameObject("DialogueManager").AddComponent<PixelCrushers.DialogueSystem.DialogueSystemController>();
        var gui = new GameObject("GUIManager").AddComponent<GUIManager>();
        PlayerSupport.Child(PlayerSupport.Child(gui.gameObject, "Canvas"), "Notice_cheat").AddComponent<TextMeshProUGUI>();
        var level = new GameObject("Level");
        PlayerSupport.Child(level, "CompleteCanvas");
        var go = PlayerSupport.Child(PlayerSupport.Child(level, "Managers"), "Infinity_mode_game_manager");
        PlayerSupport.Child(go, "Relic_pool").AddComponent<MMSimpleObjectPooler>();
        foreach (var n in new[] { "AdamSpaceMap", "AdamSpaceSpriteMask", "AdamSpaceInstall" }) PlayerSupport.Child(go, n);
        var run = go.AddComponent<Infinity_mode_game_manager>();
        run.enabled = false;
        run.state = Combat_state.Ordinary;
        return run;
    }

    // The connector prefab: every serialized reference its code reaches, four Addon_buttons under the button parent.
    static GameObject BuildConnector(GameObject parent)
    {
        var go = PlayerSupport.Child(parent, "Addon_connector_ui");
        go.SetActive(false);
        Connector = go.AddComponent<Addon_connector_ui>();
        go.AddComponent<Controller_UI_pointer>();
        foreach (var f in typeof(Addon_connector_ui).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.GetValue(Connector) != null && !(f.GetValue(Connector) is UnityEngine.Object o && o == null)) continue;
            if (f.FieldType == typeof(GameObject)) f.SetValue(Connector, Holder(go, f.Name));
            else if (f.FieldType == typeof(Image) || f.FieldType == typeof(TextMeshProUGUI) || f.FieldType == typeof(Button) || f.FieldType == typeof(RectTransform))
                f.SetValue(Connector, Holder(go, f.Name).AddComponent(f.FieldType));
        }
        Connector.reroll_btn.gameObject.AddComponent<TextMeshProUGUI>();
        Connector.reroll_btn.onClick.AddListener(Connector.Reroll_upload);
        Connector.all_arrows = new[] { Holder(go, "arrow0") };
        Connector.level_4_arrows = new[] { Holder(go, "arrow4") };
        Connector.highlightManager = Connector.UpgradePopUpExceptionHandling.AddComponent<UpgradeButtonExceptionHandling>();
        Connector.highlightManager.ListButtons = new List<UI_pop_up>();
        for (int i = 0; i < 4; i++) Connector.highlightManager.ListButtons.Add(Holder(go, "Popup_" + i).AddComponent<UI_pop_up>());
        Connector.icon_images = new List<Image>();
        Connector.icon_Image_Popup_scripts = new List<Icon_image_popup>();
        var buttons = new GameObject("Buttons");
        buttons.transform.SetParent(go.transform);
        PlayerSupport.Child(buttons, "LegendVfx"); PlayerSupport.Child(buttons, "DuoVfx");
        for (int i = 0; i < 4; i++)
        {
            var b = PlayerSupport.Child(buttons, "Addon_button_" + i);
            b.AddComponent<RectTransform>();
            var button = b.AddComponent<Button>();
            var script = b.AddComponent<Addon_button>();
            script.addon_connector_script = Connector;
            script.current_popup_image = b.AddComponent<Image>();
            Connector.addon_ui_buttons.Add(button);
            Connector.addon_button_scripts.Add(script);
            Connector.infoIconHighlights.Add(Holder(go, "Info_highlight_" + i));
            var icon = Holder(go, "Icon_" + i).AddComponent<Image>();
            Connector.icon_images.Add(icon);
            Connector.icon_Image_Popup_scripts.Add(icon.gameObject.AddComponent<Icon_image_popup>());
        }
        go.GetComponent<Controller_UI_pointer>().selectable_objects = Connector.addon_ui_buttons.ToArray();
        Connector.addon_ui_button_0 = Connector.addon_ui_buttons[0];
        Connector.addon_ui_button_1 = Connector.addon_ui_buttons[1];
        Connector.addon_ui_button_2 = Connector.addon_ui_buttons[2];
        Connector.addon_ui_button_3 = Connector.addon_ui_buttons[3];
        return go;
    }

    // A thing under its own frame (the code switches images' parents on and off).
    static GameObject Holder(GameObject root, string name)
    {
        return PlayerSupport.Child(PlayerSupport.Child(root, name + "_frame"), name);
    }

    // A projectile prefab as the addon prefabs hold it: trigger body, damage on touch against enemies, poolable.
    public static GameObject Projectile<T>(string name, int damage, Action<GameObject> extra = null) where T : Component
    {
        return UnityHost.Prefab(name, g =>
        {
            var body = g.AddComponent<CircleCollider2D>();
            body.radius = 0.5f; body.isTrigger = true;
            g.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            extra?.Invoke(g);
            var touch = g.GetComponent<TopDown_Custom_DamageOnTouch>();
            if (touch == null) touch = g.AddComponent<TopDown_Custom_DamageOnTouch>();
            touch.TargetLayerMask = LayerMask.GetMask("Enemies");
            touch.DamageCaused = damage;
            touch.DamageCausedKnockbackForce = Vector3.zero;
            if (g.GetComponent<T>() == null) g.AddComponent<T>();
            foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (f.FieldType.IsArray && f.GetValue(g.GetComponent<T>()) == null) f.SetValue(g.GetComponent<T>(), Array.CreateInstance(f.FieldType.GetElementType(), 0));
        });
    }

    // A Custom_weapon (as the addon prefabs hold them) spawning from a pool of the given prefab.
    public static Custom_weapon Weapon(GameObject parent, string name, GameObject prefab)
    {
        var w = PlayerSupport.Child(parent, name);
        var weapon = w.AddComponent<Custom_weapon>();
        weapon.Custom_weapon_ObjectPooler = Pool(w, "Pool", prefab);
        return weapon;
    }

    // Critical: the cocAxe addon with its axe weapon.
    public static void Critical(GameObject collector)
    {
        var axe = PlayerSupport.Child(collector, "Critical_axe").AddComponent<Addon_critical_core_1_cocAxe>();
        axe.normal_damage = 30;
        axe.coc_projectile_weapon = Weapon(axe.gameObject, "Coc_weapon", Projectile<Coc_projectile>("Coc_axe", 30, g =>
        {
            var p = g.AddComponent<Coc_projectile>();
            p.spinAxe = PlayerSupport.Child(g, "Spin"); p.arriveAxe = PlayerSupport.Child(g, "Arrive");
            p.TrailObj = PlayerSupport.Child(g, "Trail"); p.axeBombSpawnPos = g.transform;
        }));
        var slash = PlayerSupport.Child(collector, "Critical_slash").AddComponent<Addon_critical_core_1_support_cocSlash>();
        slash.slash_damage = 50; slash.spawnParticles = new ParticleSystem[0];
        slash.slash_weapon_script = Weapon(slash.gameObject, "Slash_weapon", Projectile<TopDown_custom_projectile>("Coc_slash", 50, g => g.AddComponent<TopDown_custom_projectile>().LifeTime = 0.4f));
        PlayerSupport.Child(collector, "Critical_legend").AddComponent<Addon_critical_core_1_legend_chance>();
        var chain = PlayerSupport.Child(collector, "Critical_chain").AddComponent<Addon_critical_core_2_support_chain>();
        chain.chain_damage = 50;
        chain.chain_weapon_script = Weapon(chain.gameObject, "Chain_weapon", Projectile<BackUp_projectile>("Chain_sword", 50, g =>
        {
            var p = g.AddComponent<BackUp_projectile>();
            p.stop_timer = 0.5f; p.Speed = 10f;
        }));
    }

    public static void Bolt(GameObject collector)
    {
        var chain = PlayerSupport.Child(collector, "Bolt_chain").AddComponent<Addon_bolt_core_1_chain_lightning>();
        chain.bolt_level_1_damage = 40;
        var thunder = PlayerSupport.Child(collector, "Bolt_thunder").AddComponent<Addon_bolt_core_1_support_thunder>();
        thunder.Thunder_damage = 60;
        thunder.thunderPooler = Pool(thunder.gameObject, "Thunder_pool", UnityHost.Prefab("Thunder_strike", g => g.AddComponent<MMPoolableObject>()));
        var orbit = PlayerSupport.Child(collector, "Bolt_orbit_ball").AddComponent<Addon_bolt_core_2_support_orbit_ElectricBall>();
        orbit.orbit_electricBall_damage = 25; orbit.ball_max_spawn_num = 2;
        var ball = PlayerSupport.Child(collector, "Bolt_electric_ball").AddComponent<Addon_bolt_core_2_electric_ball>();
        ball.ball_max_drop_num = 1; ball.electric_ball_damage = 30; ball.drop_ball_tick = 5f;
        Addons.normal_electric_ball_pooler = Pool(Addons.gameObject, "Electric_ball_pool", UnityHost.Prefab("Electric_ball", g =>
        {
            g.AddComponent<MMPoolableObject>();
            g.AddComponent<Electric_ball>().orb_animator = g.AddComponent<Animator>();
        }));
        Addons.electricBallExplosionWeapon = Weapon(Addons.gameObject, "Electric_ball_explosion_weapon", Projectile<MMPoolableObject>("Electric_ball_blast", 30, g => g.AddComponent<MMPoolableObject>().LifeTime = 0.2f));
        Addons.electricBallExplosionWeapon.gameObject.SetActive(false);
    }

    public static void Ice(GameObject collector)
    {
        var beam = PlayerSupport.Child(collector, "Ice_beam").AddComponent<Addon_ice_core_1_beam>();
        beam.ice_beam_damage = 25;
        var w = PlayerSupport.Child(Addons.gameObject, "Ice_beam_weapon");
        w.SetActive(false);
        var gun = w.AddComponent<Ice_gun_weapon>();
        gun._projectileSpawnTransform = w.transform;
        gun.normal_ice_beam = PlayerSupport.Child(w, "Normal_beam"); gun.SC_ice_beam = PlayerSupport.Child(w, "SC_beam");
        Addons.ice_beam_weapon = gun;
        Addons.ice_beam_projectile_pooler = Pool(Addons.gameObject, "Ice_beam_pool", Projectile<TopDown_custom_projectile>("Ice_beam_projectile", 25));
        var icicle = PlayerSupport.Child(collector, "Ice_icicle").AddComponent<Addon_ice_core_1_support>();
        icicle.icicle_damage = 20; icicle.icicle_amounts = 3;
        Addons.icicle_physical_weapon = Weapon(Addons.gameObject, "Icicle_weapon", Projectile<TopDown_custom_projectile>("Icicle", 20, g => g.AddComponent<TopDown_custom_projectile>().Speed = 10f));
        Addons.icicle_physical_weapon._projectileSpawnTransform = Addons.icicle_physical_weapon.transform;
        Addons.icicle_physical_weapon.gameObject.SetActive(false);
        PlayerSupport.Child(collector, "Ice_aura").AddComponent<Addon_ice_core_2_skill>().ice_ora_damage = 20;
        Addons.ice_ora_weapon_model = PlayerSupport.Child(Addons.gameObject, "Ice_aura_model");
        Addons.ice_ora_weapon_model.SetActive(false);
        var aura = Addons.ice_ora_weapon_model.AddComponent<MMSimpleObjectPooler>();
        aura.GameObjectToPool = Projectile<TopDown_custom_projectile>("Ice_aura", 20, g => { g.AddComponent<TopDown_custom_projectile>().LifeTime = 0.3f; g.GetComponent<CircleCollider2D>().radius = 2f; });
        aura.PoolSize = 3; aura.PoolCanExpand = true;
    }

    public static void Poison(GameObject collector)
    {
        PlayerSupport.Child(collector, "Poison_weapon").AddComponent<Addon_poison_core_1_poisonWeapon>();
        var dart = PlayerSupport.Child(collector, "Poison_dart").AddComponent<Addon_poison_core_1_support_poison_dart>();
        dart.shoot_count = 2; dart.shoot_dart_amounts = 4; dart.dart_damage = 15;
        Addons.poison_dart_weapon = Weapon(Addons.gameObject, "Poison_dart_weapon", Projectile<TopDown_custom_projectile>("Poison_dart", 15));
        Addons.poison_dart_weapon.gameObject.SetActive(false);
        var mushroom = PlayerSupport.Child(collector, "Poison_mushroom").AddComponent<Addon_poison_core_2_mushroom>();
        mushroom.mushroom_damage = 35; mushroom.install_tick = 2f;
        var blast = Projectile<MMPoolableObject>("Mushroom_blast", 35);
        Addons.mushroom_weapon = Weapon(Addons.gameObject, "Mushroom_weapon", UnityHost.Prefab("Mushroom", g =>
        {
            var body = g.AddComponent<CircleCollider2D>();
            body.radius = 0.5f; body.isTrigger = true;
            g.AddComponent<MMPoolableObject>();
            g.AddComponent<Mushroom_model_script>();
            var w = g.AddComponent<Custom_weapon>();
            w.mushroom_explosion_pooler = Pool(g, "Blast_pool", blast);
            var health = g.AddComponent<Custom_weapon_health>();
            health.is_mushroom = true; health.InitialHealth = 1; health.MaximumHealth = 1;
        }));
        Addons.mushroom_weapon.gameObject.SetActive(false);
        var floor = PlayerSupport.Child(collector, "Poison_floor").AddComponent<Addon_poison_core_2_support_poison_floor>();
        floor.floor_damage = 12; floor.floor_create_tick = 5f; floor.distance_from_player = 4f; floor.floor_amounts = 1;
        floor.poison_floor_damage_zone_pooler = Pool(floor.gameObject, "Zone_pool", Projectile<MMPoolableObject>("Poison_zone", 12, g => g.AddComponent<MMPoolableObject>().LifeTime = 0.2f));
        Addons.poison_floor_weapon = Weapon(Addons.gameObject, "Poison_floor_weapon", UnityHost.Prefab("Poison_floor", g =>
        {
            g.AddComponent<MMPoolableObject>();
            g.AddComponent<Damage_on_cooltime>().tick = 0.5f;
        }));
        Addons.poison_floor_weapon.gameObject.SetActive(false);
    }

    // Remote bomb: the sphere addon, the bomb weapon, a sphere bomb prefab (lands, then the player's hits set it off) and its blast.
    public static void RemoteBomb(GameObject collector)
    {
        var sphere = PlayerSupport.Child(collector, "Bomb_sphere").AddComponent<Addon_remoteBomb_core_1_normal_sphere>();
        sphere.shootPercentage = 100; sphere.normal_sphere_remoteBomb_damage = 40; sphere.reach_time = 0.3f;
        var weapon = PlayerSupport.Child(Addons.gameObject, "Remote_bomb_weapon");
        weapon.SetActive(false);
        Addons.remote_bomb_weapon = weapon.AddComponent<Remote_bomb_weapon>();
        Addons.remote_bomb_weapon.normal_sphere_bomb_pooler = Pool(weapon, "Sphere_pool", Bomb("Sphere_bomb", 40));
        var cube = PlayerSupport.Child(collector, "Bomb_cube").AddComponent<Addon_remoteBomb_core_1_normal_cube>();
        cube.shootPercentage = 100; cube.normal_cube_remoteBomb_damage = 80; cube.reach_time = 0.3f;
        Addons.remote_bomb_weapon.normal_cube_bomb_pooler = Pool(weapon, "Cube_pool", Bomb("Cube_bomb", 80));
    }

    static GameObject Bomb(string name, int damage)
    {
        var blast = Projectile<MMPoolableObject>(name + "_blast", damage);
        return UnityHost.Prefab(name, g =>
        {
            var body = g.AddComponent<CircleCollider2D>();
            body.radius = 0.5f; body.isTrigger = true;
            g.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            var health = g.AddComponent<Custom_zelda_health>();
            health.Model = PlayerSupport.Child(g, "Model");
            health.InitialHealth = 1; health.MaximumHealth = 1;
            var w = g.AddComponent<Custom_weapon>();
            w.is_normal_remote = true;
            w.normal_explosion_pooler = Pool(g, "Blast_pool", blast);
            var p = g.AddComponent<Custom_howitzer_projectile>();
            p.is_zelda_model = true; p.model = health.Model; p.Speed = 2;
        });
    }

    // Drone: the copy-drone addon with two daggers (drone body, health, gun) and the player's dagger slots.
    public static void Drone(GameObject collector)
    {
        var copy = PlayerSupport.Child(collector, "Drone_copy").AddComponent<Addon_drone_core_1_copyDrone>();
        copy.copyDrone_damage = 20; copy.copyDrone_shoot_amounts = 2;
        for (int i = 0; i < 2; i++)
        {
            var d = PlayerSupport.Child(collector, "Dagger_" + i);
            d.AddComponent<BoxCollider2D>();
            d.AddComponent<TopDown_custom_health>();
            var gun = PlayerSupport.Child(d, "Gun").AddComponent<Custom_weapon>();
            gun._projectileSpawnTransform = gun.transform;
            copy.Daggers.Add(d);
        }
        Addons.copyDroneBulletPooler = Pool(Addons.gameObject, "Copy_drone_bullets", Projectile<TopDown_custom_projectile>("Copy_drone_bullet", 20));
    }

    public static void DroneSlots(TopDown_custom_myCharacter player)
    {
        player.droneParent = PlayerSupport.Child(player.gameObject, "Drone_parent");
        player.droneParent.SetActive(false);
        for (int i = 0; i < 2; i++)
        {
            var slot = PlayerSupport.Child(player.droneParent, "Dagger_slot_" + i);
            slot.transform.position = new Vector3(2, 2 * i, 0);
            player.daggersSpawnPos.Add(slot);
        }
    }

    // Duo Fatal Wound (critical axe + poison weapon) on the duo collector, with both elements' addons.
    public static void FatalWound(GameObject collector)
    {
        Critical(collector);
        Poison(collector);
        var duo = collector.transform.Find("Duo_collector").gameObject.AddComponent<Addon_Duo_Elemental_FatalWound>();
        duo.addon_id = "ADU_056"; duo.is_duo_addon = true;
        duo.addon_type = Addon_type.Critical; duo.addon_2_type = Addon_type.Poison;
    }

    // Skills: the HUD's gem text and skill icon, the buff panel, and the fury skill addon (critical) in the collector.
    public static void Skills(GameObject collector)
    {
        Addons.spell_text = PlayerSupport.Child(Addons.gameObject, "Spell_text").AddComponent<TextMeshProUGUI>();
        Addons.skill_image = PlayerSupport.Child(Addons.gameObject, "Skill_image").AddComponent<Image>();
        new GameObject("BuffPanel").AddComponent<BuffPanel>();
        var fury = PlayerSupport.Child(collector, "Critical_skill").AddComponent<Addon_critical_skill_1>();
        fury.consumeHealthValue = 10; fury.durationTime = 6f; fury.level_1_criticalChance_percentage = 15;
    }

    // The player prefab's basic skill (a Skill_custom_weapon shooting from its own pool) and the camera it aims with.
    public static void BasicSkill(TopDown_custom_myCharacter player)
    {
        var cam = new GameObject("Main Camera").AddComponent<Camera>();
        cam.orthographic = true;
        cam.tag = "MainCamera";
        player.main_camera = cam;
        var model = PlayerSupport.Child(player.gameObject, "Basic_skill_model");
        model.AddComponent<MMSimpleObjectPooler>().GameObjectToPool = Projectile<TopDown_custom_projectile>("Basic_skill_bolt", 40);
        var basic = player.gameObject.AddComponent<Dorsatra.Roguelike.TopDown_Custom.Basic_skill_ability>();
        basic.custom_weapon_model = model;
        basic.skill_code = "ABA_007";
        player.basicSpellAbility = basic;
        player.CacheAbilities();
    }

    public static void Press(string button)
    {
        UnityHost.SetButton("Player1_" + button, true);
        UnityHost.Step(1);
        UnityHost.SetButton("Player1_" + button, false);
        UnityHost.Step(1);
    }

    // The player clicks a choice on the connector, then the select button.
    public static void Choose(string id)
    {
        int i = Connector.addon_button_scripts.FindIndex(b => b.current_addon_id == id);
        if (i < 0) throw new InvalidOperationException(id + " not offered: " + string.Join(",", Offered()));
        Connector.addon_ui_buttons[i].Select();
        Connector.addon_ui_buttons[i].onClick.Invoke();
        Connector.final_selsect_button.onClick.Invoke();
        if (id.EndsWith("7")) Connector.change_accept_button.onClick.Invoke();  // a skill addon asks to confirm the swap
    }

    public static List<string> Offered()
    {
        return Connector.addon_button_scripts.ConvertAll(b => b.current_addon_id);
    }

    // The connector opened for an element (as Reward_addon.Pick opens it), then the choice taken.
    public static void Take(Addon_type type, string id)
    {
        Open(type);
        for (int i = 0; i < 50 && !Offered().Contains(id); i++) { Connector.gameObject.SetActive(false); Open(type); }
        Choose(id);
        UnityHost.Step(2);
    }

    public static void Open(Addon_type type)
    {
        UnityHost.Batch(() =>
        {
            var reward = new GameObject("Reward_addon").AddComponent<Reward_addon>();
            reward.addon_item_type = type;
        });
        var r = UnityEngine.Object.FindObjectOfType<Reward_addon>();
        r.Select_reward(Player.gameObject);
        UnityEngine.Object.Destroy(r.gameObject);
        UnityHost.Step(2);
        // the hacker's dialogue (first meeting of an element in a run, duo and legend offers): the player reads it through
        if (PixelCrushers.DialogueSystem.DialogueManager.isConversationActive) PixelCrushers.DialogueSystem.DialogueManager.StopConversation();
        UnityHost.Step(2);
    }

    public static void NoErrors()
    {
        if (UnityHost.Exceptions.Count > 0) throw new Exception(Errors());
    }

    public static string Errors()
    {
        return string.Join("\n", UnityHost.Exceptions.ConvertAll(e => e.ToString()));
    }

    // An enemy the spawner has put in the run's active list.
    public static TopDown_custom_health Foe(Vector3 position, int hp = 100000)
    {
        var e = PlayerSupport.Enemy(position, hp);
        Run.active_enemies.Add(e.GetComponent<Dorsatra.Roguelike.Enemy_info>());
        return e.GetComponent<TopDown_custom_health>();
    }
}
