// The scenes the session uses, built in code with the game's own components (art and UI are blank placeholders).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static readonly string[] Build = { "Title_scene", "Loading_scene", "Lobby_scene", "Parasol", "Spark", "Lormevan" };

    // A fresh world, as when Unity starts the player: save folder, stand-in state, build scenes and their builders.
    public static void Reset(string dataPath)
    {
        UnityHost.Reset();
        UnityHost.PersistentDataPath = dataPath;
        UnityEngine.Random.InitState(20261210);
        MMEventManager.Clear();
        DarkTonic.MasterAudio.MasterAudio.ResetState();
        Steamworks.SteamLocalStore.Reset();
        UnityEngine.AddressableAssets.Addressables.ClearRegistry();
        DG.Tweening.DOTween.Clear();
        Settings_static_data.lang = "";
        PhotosesitiveManager.isFirstView = true;
        Register();
    }

    public static void Register()
    {
        UnityHost.SetBuildScenes(Build);
        UnityHost.RegisterScene("Title_scene", Title);
        UnityHost.RegisterScene("Loading_scene", Loading);
        UnityHost.RegisterScene("Parasol", Parasol);
    }

    // ---- placeholders: what the scene's inspector would have wired (blank UI and art) ----
    static readonly Type[] placeholderTypes = { typeof(GameObject), typeof(Transform), typeof(RectTransform), typeof(CanvasGroup),
        typeof(TextMeshProUGUI), typeof(TMP_Text), typeof(Text), typeof(Image), typeof(Button), typeof(Slider), typeof(Toggle),
        typeof(SpriteRenderer), typeof(Animator), typeof(MMProgressBar) };

    public static GameObject Child(GameObject parent, string name)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent.transform, false);
        return g;
    }

    public static GameObject Child<T>(GameObject parent, string name) where T : Component
    {
        var g = Child(parent, name); g.AddComponent<T>(); return g;
    }

    // What loading the scene does to a component's serialized fields: arrays, lists and [Serializable] classes are never null,
    // and the UI/art references the inspector wired get a blank placeholder child (damage-number prefabs an inert prefab).
    public static T Wire<T>(T c, params string[] skip) where T : Component
    {
        for (var t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                if (Array.IndexOf(skip, f.Name) >= 0 || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                var ft = f.FieldType;
                if (f.GetValue(c) == null && !typeof(UnityEngine.Object).IsAssignableFrom(ft))
                {
                    // Unity's serializer never leaves a serialized array, list or [Serializable] class field null.
                    if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
                    else if (ft.IsClass && !ft.IsAbstract && ft.IsDefined(typeof(SerializableAttribute), false) && ft.GetConstructor(Type.EmptyTypes) != null && ft != typeof(string)) f.SetValue(c, Activator.CreateInstance(ft));
                    if (f.GetValue(c) != null) continue;
                }
                if (ft == typeof(DamageNumbersPro.DamageNumber) && f.GetValue(c) as UnityEngine.Object == null)
                {
                    f.SetValue(c, UnityHost.Prefab(f.Name, p => p.AddComponent<DamageNumbersPro.DamageNumber>()).GetComponent<DamageNumbersPro.DamageNumber>());
                    continue;
                }
                if (Array.IndexOf(placeholderTypes, ft) < 0) continue;
                var cur = f.GetValue(c) as UnityEngine.Object;
                if (cur != null) continue;
                var g = Child(c.gameObject, f.Name);
                if (ft == typeof(GameObject)) f.SetValue(c, g);
                else if (ft == typeof(Transform)) f.SetValue(c, g.transform);
                else if (ft == typeof(TMP_Text)) f.SetValue(c, g.AddComponent<TextMeshProUGUI>());
                else f.SetValue(c, g.GetComponent(ft) ?? g.AddComponent(ft));
            }
        return c;
    }

    // ---- the managers that persist from the title on (DontDestroyOnLoad in the game) ----
    static void Persistent()
    {
        if (UnityEngine.Object.FindObjectOfType<Infinity_mode_data_manager>() != null) return;
        var root = new GameObject("Managers");
        UnityEngine.Object.DontDestroyOnLoad(root);
        Child<Infinity_mode_data_manager>(root, "Infinity_mode_data_manager");
        Child<Steam_complete_manager>(root, "Steam_complete_manager");
        Wire(Child<Game_option_manager>(root, "Game_option_manager").GetComponent<Game_option_manager>());
        var adm = Child<AddressableDataManager>(root, "AddressableDataManager").GetComponent<AddressableDataManager>();
        adm.AddonAtlas = new UnityEngine.U2D.SpriteAtlas { name = "Addon_atlas" };
        adm.UpgradeNodeAtlas = new UnityEngine.U2D.SpriteAtlas { name = "Upgrade_node_atlas" };
        adm.ParasolLoadLabel = new UnityEngine.AddressableAssets.AssetLabelReference("Parasol");
        adm.SparkLoadLabel = new UnityEngine.AddressableAssets.AssetLabelReference("Spark");
        adm.LormevanLoadLabel = new UnityEngine.AddressableAssets.AssetLabelReference("Lormevan");
        adm.AvatarLoadLabel = new UnityEngine.AddressableAssets.AssetLabelReference("Avatar");
        Child<DarkTonic.MasterAudio.MasterAudio>(root, "MasterAudio");
        Child<DarkTonic.MasterAudio.PlaylistController>(root, "PlaylistController");
        var dm = Child<PixelCrushers.DialogueSystem.DialogueSystemController>(root, "Dialogue Manager");
        Child<PixelCrushers.DialogueSystem.StandardDialogueUI>(dm, "Dialogue UI");
    }

    // ---- Title_scene (build index 0) ----
    public static Camera MainCamera()
    {
        var cam = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        cam.orthographic = true; cam.orthographicSize = 9f;
        cam.transform.position = new Vector3(0, 0, -10);
        return cam;
    }

    public static void Title()
    {
        MainCamera();
        Persistent();
        var logo = new GameObject("Company_logo");
        var logoSprite = Child<SpriteRenderer>(logo, "Logo").GetComponent<SpriteRenderer>();
        var cl = logo.AddComponent<Company_logo>();
        cl.srs = new[] { logoSprite }; cl.delay_time = 0.5f; cl.glitch_amount = 0.8f; cl.glitch_time = 0.5f;

        var canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        var tm = Wire(Child(canvas, "Infinite_title_manager").AddComponent<Infinite_title_manager>());
        foreach (var lang in Settings_static_data.support_languages) Child<Button>(tm.language_panel, lang);
        tm.start_btn.onClick.AddListener(tm.Game_start);

        var warn = Child(canvas, "Photosensitive_warning");
        var pm = warn.AddComponent<PhotosesitiveManager>();
        pm.canvasGroup = warn.AddComponent<CanvasGroup>();
        pm.title = Child<TextMeshProUGUI>(warn, "Title").AddComponent<Text_localizer>();
        pm.text = Child<TextMeshProUGUI>(warn, "Text").AddComponent<Text_localizer>();
        pm.title_manager = tm;
    }

    // ---- Loading_scene ----
    public static void Loading()
    {
        var g = new GameObject("Loading");
        var lm = Wire(g.AddComponent<MMSceneLoadingManager>());
        lm.LoadingText = Child<Text>(g, "LoadingText").GetComponent<Text>();
        var la = g.AddComponent<Loading_action_manager>();
        la.loading_manager = lm;
    }

    // ---- prefabs (inert until instantiated), registered as the build's Addressables and pools would hold them ----
    static int Layer(string n) { return LayerMask.NameToLayer(n); }

    public static GameObject Pooler(GameObject parent, string name, GameObject prefab, int size)
    {
        var g = Child(parent, name);
        var p = g.AddComponent<MMSimpleObjectPooler>();
        p.GameObjectToPool = prefab; p.PoolSize = size; p.PoolCanExpand = true;
        return g;
    }

    public static GameObject EnemyPrefab(string name, int health)
    {
        return UnityHost.Prefab(name, g =>
        {
            g.tag = "Enemy"; g.layer = Layer("Enemies");
            Child<SpriteRenderer>(g, "Model");
            g.AddComponent<Rigidbody2D>().gravityScale = 0;
            var body = g.AddComponent<CircleCollider2D>(); body.radius = 0.5f; body.isTrigger = true;
            var ch = g.AddComponent<Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_monster>();
            ch.CharacterType = Character.CharacterTypes.AI;
            g.AddComponent<TopDownController2D>();
            var mv = g.AddComponent<CharacterMovement>(); mv.WalkSpeed = 2f;
            var h = g.AddComponent<TopDown_custom_health>();
            h.MaximumHealth = health; h.InitialHealth = health; h.CurrentHealth = health;
            var detect = g.AddComponent<AIDecisionDetectTargetRadius2D>();
            detect.Radius = 40f; detect.TargetLayer = LayerMask.GetMask("Player"); detect.ObstacleDetection = false;
            var brain = g.AddComponent<AIBrain>();
            brain.States.Add(new AIState { StateName = "Chase", Transitions = { new AITransition { Decision = detect, TrueState = "Chase" } } });
            var agent = g.AddComponent<Dorsatra.Roguelike.PolyNavAgent_with_TopDownEngine>();
            agent.maxSpeed = 2f; agent.is_infinite_mode = true;
            var touch = g.AddComponent<Dorsatra.Roguelike.TopDown_Custom.TopDown_Custom_DamageOnTouch>();
            touch.TargetLayerMask = LayerMask.GetMask("Player"); touch.DamageCaused = 5;
            var info = g.AddComponent<Dorsatra.Roguelike.Enemy_info>();
            info.enemy_id = name;
        });
    }

    static GameObject ExpPrefab(string name)
    {
        return UnityHost.Prefab(name, g =>
        {
            g.layer = Layer("Drop_item");
            var col = g.AddComponent<CircleCollider2D>(); col.radius = 0.3f; col.isTrigger = true;
            g.AddComponent<TrailRenderer>();
            g.AddComponent<MMPoolableObject>().LifeTime = 0;
            var e = g.AddComponent<Exp_currency>();
            e.expArrow = Child(g, "Exp_arrow");
        });
    }

    static GameObject BulletPrefab()
    {
        return UnityHost.Prefab("Gauntlet_bullet", g =>
        {
            g.layer = Layer("Projectile");
            g.AddComponent<CircleCollider2D>().radius = 0.3f;
            g.GetComponent<CircleCollider2D>().isTrigger = true;
            g.AddComponent<Rigidbody2D>().gravityScale = 0;
            var pr = g.AddComponent<Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_projectile>();
            pr.Speed = 20f; pr.LifeTime = 1.5f;
            var d = g.AddComponent<Dorsatra.Roguelike.TopDown_Custom.TopDown_Custom_DamageOnTouch>();
            d.TargetLayerMask = LayerMask.GetMask("Enemies"); d.DamageCaused = 10;
            Child<SpriteRenderer>(g, "Model");
        });
    }

    static GameObject GunPrefab()
    {
        var bullets = BulletPrefab();
        return UnityHost.Prefab("Weapon_gun", g =>
        {
            g.AddComponent<WeaponAim2D>();
            var pool = g.AddComponent<MMSimpleObjectPooler>();
            pool.GameObjectToPool = bullets; pool.PoolSize = 20;
            g.AddComponent<TwoDHomingMissiles.MissileLaunchScript>();
            Child<SpriteRenderer>(g, "Model");
            var w = Wire(g.AddComponent<Weapon_gun>());
            w.TimeBetweenUses = 0.25f; w.MagazineBased = false; w.TriggerMode = Weapon.TriggerModes.Auto;
            w.ObjectPooler = pool;
        });
    }

    static GameObject PlayerObject()
    {
        var g = new GameObject("Player") { tag = "Player", layer = Layer("Player") };
        var model = Child<SpriteRenderer>(g, "KoalaModel");
        model.AddComponent<Animator>();
        Child(model, "Main_Weapon_attachment");
        Child(g, "Shadow");
        Child(g, "Level_up_vfx");
        g.AddComponent<Drop_item_finder>();
        var attach = Child(g, "WeaponAttachment");
        g.AddComponent<Rigidbody2D>().gravityScale = 0;
        g.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
        g.AddComponent<UnityEngine.Rendering.SortingGroup>();
        g.AddComponent<TopDownController2D>();
        var h = g.AddComponent<TopDown_custom_health>();
        h.MaximumHealth = 100; h.InitialHealth = 100; h.CurrentHealth = 100;
        g.AddComponent<TopDown_custom_movement>();
        g.AddComponent<TopDown_custom_dash>();
        g.AddComponent<CharacterOrientation2D>();
        var hw = g.AddComponent<Custom_handle_weapon>();
        hw.WeaponAttachment = attach.transform; hw.ContinuousPress = true;
        var ch = g.AddComponent<Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter>();
        ch.CharacterType = Character.CharacterTypes.Player; ch.PlayerID = "Player1";
        return g;
    }

    // The level-up reward screen: a panel of reward buttons, each able to give any of the rewards.
    static void RewardCanvas(GameObject gui, Infinity_mode_game_manager cm)
    {
        var canvas = Child<CanvasGroup>(gui, "Reward_canvas");
        Child<TextMeshProUGUI>(Child(canvas, "Top_frame"), "Direction_description");
        Child<TextMeshProUGUI>(canvas, "Reward_description");
        var panel = Child(canvas, "Reward_panel");
        var scripts = Child(canvas, "Reward_scripts");
        var rewards = new Reward_base[] {
            Child<Reward_addon>(scripts, "Reward_addon").GetComponent<Reward_base>(),
            Child<Reward_addon_level_up>(scripts, "Reward_addon_level_up").GetComponent<Reward_base>(),
            Child<Reward_weapon_upgrader>(scripts, "Reward_weapon_upgrader").GetComponent<Reward_base>(),
            Child<Reward_recovery>(scripts, "Reward_recovery").GetComponent<Reward_base>(),
            Child<Reward_ethereum>(scripts, "Reward_ethereum").GetComponent<Reward_base>(),
            Child<Reward_relic>(scripts, "Reward_relic").GetComponent<Reward_base>() };
        foreach (var r in rewards) Wire(r);
        GameObject[] Buttons(GameObject parent, string name)
        {
            var list = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                var b = Child<Button>(parent, name + "_" + i);
                Child<Image>(b, "Reward_image");
                var rs = Wire(b.AddComponent<Reward_select_button>());
                rs.rewards = rewards; rs.button_idx = i;
                b.GetComponent<Button>().onClick.AddListener(rs.Click_to_reward_select);
                b.SetActive(false);
                list[i] = b;
            }
            return list;
        }
        cm.reward_canvas = canvas; canvas.SetActive(false);
        cm.reward_button = Buttons(panel, "Reward_button");
        var relicCanvas = Child<CanvasGroup>(gui, "Relic_select_canvas");
        Child<TextMeshProUGUI>(relicCanvas, "Content");
        cm.relic_canvas = relicCanvas; relicCanvas.SetActive(false);
        cm.relic_button = Buttons(Child(relicCanvas, "Reward_panel"), "Relic_button");
        cm.main_addon_reroll_btn = Child<Button>(gui, "Reroll_button").GetComponent<Button>();
        Child<TextMeshProUGUI>(cm.main_addon_reroll_btn.gameObject, "Text");
    }

    // A boss prefab (health bar; behaviour tree off until its intro ends) and a boss fence with its spawn area.
    static GameObject BossPrefab(string name)
    {
        var boss = EnemyPrefab(name, 200);
        boss.AddComponent<MMHealthBar>();
        boss.AddComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().enabled = false;
        return boss;
    }

    static GameObject FencePrefab(string name)
    {
        return UnityHost.Prefab(name, f =>
        {
            f.tag = "Fence";
            f.AddComponent<Boss_fence>().fence_range = new Vector2(20, 20);
            Child<BoxCollider2D>(f, "Spawn_area").GetComponent<BoxCollider2D>().size = new Vector2(30, 30);
        });
    }

    // ---- Parasol: the first map's run ----
    public static void Parasol()
    {
        var cam = MainCamera();
        cam.gameObject.AddComponent<Cinemachine.CinemachineBrain>();
        new GameObject("CM vcam").AddComponent<Cinemachine.CinemachineVirtualCamera>();
        var slime = EnemyPrefab("Normal_slime", 30);
        var bat = EnemyPrefab("Normal_bat", 20);
        var golem = EnemyPrefab("Elite_golem", 120);
        var boss = BossPrefab("Parasolime");
        var slimeModel = boss.transform.Find("Model").gameObject;
        var ps = Wire(slimeModel.AddComponent<Parasolime_script>());
        ps.anim = slimeModel.AddComponent<Animator>();
        ps.health = boss.GetComponent<Health>();
        // the encounter's boss waves (Bunny_canon, Sword_queen, Parasolime) each need the boss and its fence
        var assets = new List<GameObject> { slime, bat, golem, boss, FencePrefab("Parasolime_fence"),
            BossPrefab("Bunny_canon"), FencePrefab("Bunny_canon_fence"), BossPrefab("Sword_queen"), FencePrefab("Sword_queen_fence") };
        // a name the label already holds (the scene loaded again, or a test's own prefab) is not registered twice
        var held = UnityEngine.AddressableAssets.Addressables.LoadAssetsAsync<GameObject>("Parasol", null).Result;
        if (held != null) assets.RemoveAll(a => held.Any(h => h.name == a.name));
        UnityEngine.AddressableAssets.Addressables.RegisterLabel("Parasol", assets.ToArray());

        var pools = new GameObject("Global_pools");
        Pooler(pools, "Spawn_warning_pool", UnityHost.Prefab("Spawn_warning", w => w.AddComponent<MMPoolableObject>()), 5);
        Pooler(pools, "random_single_relic_pooler", UnityHost.Prefab("Random_single_relic"), 2);
        Pooler(pools, "SoulcodeGroundAxeHitPool", UnityHost.Prefab("SoulcodeGroundAxeHit"), 2);

        var managers = new GameObject("Managers");
        var gui = new GameObject("UI");
        Child<UnityEngine.EventSystems.EventSystem>(gui, "EventSystem");
        var guiMgr = Child(gui, "GUIManager");
        var guiCanvas = Child<Canvas>(guiMgr, "Canvas");
        Child<TextMeshProUGUI>(guiCanvas, "Notice_cheat");
        Child(guiCanvas, "HUD"); Child(guiCanvas, "BuffPanel");
        Child(gui, "Relic_canvas");
        var gm_ui = Wire(guiMgr.AddComponent<GUIManager>());
        Child<TextMeshProUGUI>(gm_ui.DeathScreen, "Press_any_key_text").SetActive(false);
        gm_ui.DeathScreen.SetActive(false);
        var dim = Child<Drop_item_manager>(managers, "Drop_item_manager").GetComponent<Drop_item_manager>();
        dim.item_names = new List<string> { "Ethereum", "Elixir" };
        dim.drop_item_sprites = new List<Sprite> { null, null };
        dim.target_layer = LayerMask.GetMask("Player");
        dim.drop_item_pool = Pooler(dim.gameObject, "Drop_item_pool", UnityHost.Prefab("Drop_item", d =>
        {
            d.layer = Layer("Drop_item");
            d.AddComponent<SpriteRenderer>(); d.AddComponent<TrailRenderer>();
            var col = d.AddComponent<CircleCollider2D>(); col.radius = 0.3f; col.isTrigger = true;
            d.AddComponent<Drop_item>().target_layer = LayerMask.GetMask("Player");
        }), 5).GetComponent<MMSimpleObjectPooler>();
        Wire(dim);
        Wire(Child<Damage_ui_manager>(gui, "Damage_ui_manager").GetComponent<Damage_ui_manager>());
        Wire(Child<Damage_meter_manager>(gui, "Damage_meter_manager").GetComponent<Damage_meter_manager>());
        Child<Roguelike_gameManager>(managers, "GameManager");
        var lm = Child<LevelManager>(managers, "LevelManager").GetComponent<LevelManager>();
        var slm = Wire(Child<Security_level_manager>(managers, "Security_level_manager").GetComponent<Security_level_manager>());
        slm.current_map = "Parasol";
        Wire(Child<SoulCodeManager>(managers, "SoulCodeManager").GetComponent<SoulCodeManager>());
        Wire(Child<Avatar_ability_manager>(managers, "Avatar_ability_manager").GetComponent<Avatar_ability_manager>());
        var marks = Child<ReviveMarkManager>(gui, "ReviveMarks").GetComponent<ReviveMarkManager>();
        marks.reviveMarks = new[] { Child(marks.gameObject, "Mark1"), Child(marks.gameObject, "Mark2"), Child(marks.gameObject, "Mark3") };
        marks.insideMarks = new[] { Child(marks.gameObject, "Inside1"), Child(marks.gameObject, "Inside2"), Child(marks.gameObject, "Inside3") };
        Child<PolyNav.PolyNav2D>(managers, "PolyNav2D");
        var volume = Child<UnityEngine.Rendering.Volume>(managers, "Global Volume").GetComponent<UnityEngine.Rendering.Volume>();
        volume.profile = ScriptableObject.CreateInstance<UnityEngine.Rendering.VolumeProfile>();
        volume.profile.Add<UnityEngine.Rendering.Universal.ColorAdjustments>();
        Child<Pause_during_conversation_custom>(managers, "Pause_during_conversation");
        var input = Child<InputManager>(managers, "InputManager").GetComponent<InputManager>();
        Child<Input_device_checker>(managers, "Input_device_checker");

        var addons = Child(managers, "Addon_manager");
        var collector = Child(addons, "Addon_collector"); Child(collector, "Duo_collector");
        var am = addons.AddComponent<Addon_manager>();
        am.addon_collector = collector;
        am.gameVersion = Addon_manager.AddonNum.Standard_6; // the full game, not the prologue demo
        am.weapon_gun = GunPrefab().GetComponent<Weapon>();
        Wire(am);

        var player = PlayerObject();
        lm.SceneCharacters.Add(player.GetComponent<Character>());

        var level = new GameObject("Level");
        var holder = Child(level, "Combat");
        Child(level, "CompleteCanvas");
        var gm = Child(holder, "Closed_map_game_manager");
        Pooler(gm, "Relic_pool", UnityHost.Prefab("Relic"), 2);
        Child(gm, "AdamSpaceMap"); Child(gm, "AdamSpaceSpriteMask"); Child(gm, "AdamSpaceInstall");
        var cm = gm.AddComponent<Closed_map_game_manager>();
        cm.spawn_waves_name = "NewWave_final_00";
        cm.playlist_name = "Parasol_playlist";
        cm.progress_clear_colors = new[] { Color.white, Color.yellow };
        cm.add_exp_table = new List<float> { 1f, 5f };
        cm.exp_currency_pools = new[] { "Exp_small", "Exp_middle", "Exp_large" }.Select(n => Pooler(gm, n + "_pool", ExpPrefab(n), 10).GetComponent<MMSimpleObjectPooler>()).ToArray();
        cm.item_box_pool = Pooler(gm, "Item_box_pool", UnityHost.Prefab("Item_box", b => b.tag = "MapObject"), 2).GetComponent<MMSimpleObjectPooler>();
        var tut = Child(gui, "Tutorial_pop_up"); tut.SetActive(false);
        var tp = Wire(tut.AddComponent<TutorialPopUp>());
        tp.InputManager = input;
        tp.ListKeyBoardTutorialPopUps = new List<GameObject>(); tp.ListConsoleTutorialPopUps = new List<GameObject>();
        foreach (var step in Enum.GetNames(typeof(TutorialList))) { tp.ListKeyBoardTutorialPopUps.Add(Child(tut, step + "_keyboard")); tp.ListConsoleTutorialPopUps.Add(Child(tut, step + "_pad")); }
        cm.TutorialPopUpObject = tut;
        RewardCanvas(gui, cm);
        var progress = Child(gui, "Progress_panel"); progress.AddComponent<RectTransform>();
        cm.progress_bar = Child<MMProgressBar>(progress, "Progress_bar").GetComponent<MMProgressBar>();
        cm.boss_description = Child<TextMeshProUGUI>(gui, "Boss_description").GetComponent<TextMeshProUGUI>();
        cm.boss_description.gameObject.AddComponent<Text_localizer>();
        Child<Image>(Child(cm.avatar_unlock_panel = Child(gui, "Avatar_unlock_panel"), "Real_panel"), "Image");
        cm.avatar_unlock_panel.SetActive(false);
        cm.clear_panel = Child(gui, "Clear_panel");
        Child<TextMeshProUGUI>(cm.clear_panel, "Press_any_key_text").SetActive(false);
        cm.clear_panel.SetActive(false);
        cm.spawn_around_distance = 8f; cm.x_spawn_offset_max = 12f; cm.y_spawn_offset_max = 8f;
        Wire(cm);
    }
}
