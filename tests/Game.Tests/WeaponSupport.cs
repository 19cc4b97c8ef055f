using System;
using System.IO;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using UnityEngine.UI;

// The in-run scene the weapon tests need: managers, the player as the scene holds it, enemies to hit.
static class WeaponSupport
{
    public static TopDown_custom_myCharacter Player;
    public static Addon_manager Addons;
    public static InputManager Input;

    public static void Fresh()
    {
        TestWorld.Reset();
        // a singleton auto-created by an OnDisable while the last world was torn down outlives the reset
        if (GameManager.HasInstance) UnityEngine.Object.DestroyImmediate(GameManager.Current.gameObject);
        MMEventManager.Clear();
        DarkTonic.MasterAudio.MasterAudio.ResetState();
        var dir = Path.Combine(Path.GetTempPath(), "weapon_tests_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        UnityHost.PersistentDataPath = dir;
        ES3.Save("Selected_avatar", "Normal");
        ES3.Save("Auto_aim_mode", Auto_aim_mode.None);
    }

    // Distinct exceptions the game's messages threw (for failure messages).
    public static string Errors()
    {
        var seen = new System.Collections.Generic.HashSet<string>();
        var sb = new System.Text.StringBuilder();
        foreach (var e in UnityHost.Exceptions)
        {
            string t = e.ToString();
            int cut = t.IndexOf("   at System.Reflection"); if (cut > 0) t = t.Substring(0, cut);
            if (seen.Add(t)) sb.AppendLine(t);
        }
        return sb.ToString();
    }

    public static void NoErrors()
    {
        Xunit.Assert.True(UnityHost.Exceptions.Count == 0, Errors());
    }

    public static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    public static MMSimpleObjectPooler Pooler(GameObject parent, string name, GameObject prefab, int size = 10)
    {
        var p = Child(parent, name).AddComponent<MMSimpleObjectPooler>();
        p.GameObjectToPool = prefab;
        p.PoolSize = size;
        p.PoolCanExpand = true;
        return p;
    }

    // Managers the run scene holds, then the player (built inside one Batch so fields are set before Awake).
    public static TopDown_custom_myCharacter World(Action<Addon_manager> setWeapons = null)
    {
        Fresh();
        UnityHost.Batch(() =>
        {
            var pools = new GameObject("Global_pools");
            Pooler(pools, "random_single_relic_pooler", UnityHost.Prefab("relic", g => g.AddComponent<MMPoolableObject>()));

            Pooler(pools, "SoulcodeGroundAxeHitPool", UnityHost.Prefab("axe_hit", g => g.AddComponent<MMPoolableObject>()));
            Pooler(pools, "Weapon_turret_physical_proejctile_pool", Bullet("Turret_bullet", 200f, 1f, "Call_attacker"));
            foreach (var n in new[] { "Weapon_turret_fireball_projectile_pool", "Weapon_turret_blue_lightning_pool", "Weapon_turret_living_dead_pool", "Weapon_turret_blue_lightning_hit_pool", "Weapon_turret_fireball_explosion_pool", "Dodge_pool" })
                Pooler(pools, n, Plain(n + "_item"));
            new GameObject("PolyNav2D").AddComponent<PolyNav.PolyNav2D>();
            var adm = new GameObject("AddressableDataManager").AddComponent<AddressableDataManager>();
            adm.UpgradeNodeAtlas = new UnityEngine.U2D.SpriteAtlas();
            var buffs = new GameObject("BuffPanel").AddComponent<BuffPanel>();
            for (int i = 0; i < 4; i++)
            {
                var b = Child(buffs.gameObject, "Buff" + i);
                b.SetActive(false);
                var bo = b.AddComponent<BuffObject>();
                bo.countingText = Child(b, "Count").AddComponent<TMPro.TextMeshProUGUI>();
                bo.getCountText = Child(b, "Get").AddComponent<TMPro.TextMeshProUGUI>();
                bo.iconImage = Child(b, "Icon").AddComponent<Image>();
                bo.durationSlider = Child(b, "Slider").AddComponent<Slider>();
                buffs.buffObjects.Add(bo);
            }
            // The run manager sits in the scene; its Awake/Start run the whole map, which these tests don't play: only its instance and state are used.
            var run = new GameObject("Infinity_mode_game_manager");
            run.SetActive(false);
            Infinity_mode_game_manager.instance = run.AddComponent<Infinity_mode_game_manager>();
            Infinity_mode_game_manager.instance.state = Combat_state.Ordinary;
            new GameObject("Infinity_mode_data_manager").AddComponent<Infinity_mode_data_manager>();
            Input = new GameObject("InputManager").AddComponent<InputManager>();
            new GameObject("GameManager").AddComponent<Roguelike_gameManager>();

            var soul = new GameObject("SoulCodeManager").AddComponent<SoulCodeManager>();
            soul.enabled = false;
            Serialized(soul);

            var am = new GameObject("Addon_manager");
            Addons = am.AddComponent<Addon_manager>();
            Serialized(Addons);
            Addons.addon_collector = Child(am, "Addon_collector");
            Child(Addons.addon_collector, "Duo_collector");
            Addons.Weapon_buttons = new Button[0];
            Addons.test_objects = new GameObject[0];
            setWeapons?.Invoke(Addons);

            var dui = new GameObject("Damage_ui_manager").AddComponent<Damage_ui_manager>();
            foreach (var f in typeof(Damage_ui_manager).GetFields())
                if (f.FieldType == typeof(DamageNumbersPro.DamageNumber))
                    f.SetValue(dui, UnityHost.Prefab(f.Name, g => g.AddComponent<DamageNumbersPro.DamageNumber>()).GetComponent<DamageNumbersPro.DamageNumber>());
            new GameObject("Damage_meter_manager").AddComponent<Damage_meter_manager>();

            new GameObject("Global Volume").AddComponent<UnityEngine.Rendering.Volume>().profile.Add<UnityEngine.Rendering.Universal.ColorAdjustments>(true);
            var cam = new GameObject("Main Camera");
            cam.tag = "MainCamera";
            cam.transform.position = new Vector3(0, 0, -10);
            var c = cam.AddComponent<Camera>();
            c.orthographic = true;
            c.orthographicSize = 10;

            var p = new GameObject("Player");
            p.tag = "Player";
            p.layer = LayerMask.NameToLayer("Player");
            var model = Child(p, "KoalaModel");
            model.AddComponent<SpriteRenderer>();
            model.AddComponent<Animator>();
            p.AddComponent<BoxCollider2D>();
            p.AddComponent<TopDownController2D>();
            p.AddComponent<TopDown_custom_health>();
            p.AddComponent<TopDown_custom_movement>();
            p.AddComponent<TopDown_custom_dash>();
            p.AddComponent<CharacterOrientation2D>();
            var hw = p.AddComponent<Custom_handle_weapon>();
            hw.WeaponAttachment = Child(p, "WeaponAttachment").transform;
            Player = p.AddComponent<TopDown_custom_myCharacter>();
            Player.CharacterType = Character.CharacterTypes.Player;
            Player.PlayerID = "Player1";
            Player.CharacterModel = model;
            Player.CharacterAnimator = model.GetComponent<Animator>();
            Player.reload_slider = Child(p, "Reload_slider").AddComponent<Slider>();
            Player.reload_slider.gameObject.SetActive(false);
        });
        return Player;
    }

    // A projectile prefab as the weapons' pools hold it: a trigger body that moves and damages what it touches on the Enemies layer.
    public static GameObject Bullet(string name, float speed = 200f, float life = 2f, string tag = "Normal_attacker")
    {
        return UnityHost.Prefab(name, g =>
        {
            g.tag = tag;
            g.layer = LayerMask.NameToLayer("Projectiles");
            var c = g.AddComponent<CircleCollider2D>();
            c.isTrigger = true;
            c.radius = 0.3f;
            g.AddComponent<Rigidbody2D>().isKinematic = true;
            var pr = g.AddComponent<TopDown_custom_projectile>();
            pr.Speed = speed;
            pr.LifeTime = life;
            pr.Direction = Vector3.right;
            var d = g.AddComponent<TopDown_Custom_DamageOnTouch>();
            d.TargetLayerMask = LayerMask.GetMask("Enemies");
            d.DamageCaused = 10;
            pr.custom_damageOnTouch = d;
            var h = g.AddComponent<Health>();
            h.MaximumHealth = 1; h.InitialHealth = 1; h.CurrentHealth = 1;
        });
    }

    // The weapon prefab's common parts: the "Model" child the base class looks for.
    public static GameObject WeaponPrefab<T>(string name, Action<GameObject, T> build) where T : Component
    {
        return UnityHost.Prefab(name, g =>
        {
            Child(g, "Model").AddComponent<SpriteRenderer>();
            var w = g.AddComponent<T>();
            Serialized(w);
            build(g, w);
        });
    }

    public static GameObject Plain(string name)
    {
        return UnityHost.Prefab(name, g => g.AddComponent<MMPoolableObject>());
    }

    // Where the mouse must be for the aim to point at a world position (through the scene's main camera).
    public static void AimAt(Vector3 world)
    {
        UnityHost.SetMousePosition(Player.main_camera.WorldToScreenPoint(world));
    }

    // What Unity's serializer leaves in a component's fields: arrays and lists empty, serializable stat objects built.
    public static void Serialized(object c)
    {
        for (var t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
            {
                if (f.GetValue(c) != null || f.IsInitOnly) continue;
                if (!f.IsPublic && f.GetCustomAttributes(typeof(SerializeField), true).Length == 0) continue;
                if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
                else if (typeof(Kryz.CharacterStats.CharacterStat).IsAssignableFrom(f.FieldType)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
            }
    }

    // A UI panel as its prefab holds it: every empty reference to a UI piece gets a child object carrying that piece (lists get four).
    public static void FillUi(MonoBehaviour ui, params Type[] gamePieces)
    {
        for (var t = ui.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly))
            {
                var v = f.GetValue(ui);
                Type elem = f.FieldType.IsArray ? f.FieldType.GetElementType()
                    : f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>) ? f.FieldType.GetGenericArguments()[0] : null;
                if (elem != null)
                {
                    if (!Piece(elem) && Array.IndexOf(gamePieces, elem) < 0) continue;
                    var list = v as System.Collections.IList;
                    if (list != null && list.Count > 0) continue;
                    var items = Array.CreateInstance(elem, 4);
                    for (int i = 0; i < 4; i++) items.SetValue(Make(ui.gameObject, f.Name + i, elem), i);
                    f.SetValue(ui, f.FieldType.IsArray ? (object)items : Activator.CreateInstance(f.FieldType, items));
                }
                else if (v == null || (v is UnityEngine.Object o && o == null))
                {
                    if (Piece(f.FieldType) || Array.IndexOf(gamePieces, f.FieldType) >= 0) f.SetValue(ui, Make(ui.gameObject, f.Name, f.FieldType));
                }
            }
    }

    static bool Piece(Type t)
    {
        return t == typeof(GameObject) || t == typeof(RectTransform) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t.Namespace != null && (t.Namespace.StartsWith("UnityEngine") || t.Namespace.StartsWith("TMPro")));
    }

    static object Make(GameObject parent, string name, Type t)
    {
        var holder = Child(Child(parent, name + "_parent"), name);
        if (t == typeof(GameObject)) return holder;
        if (t == typeof(RectTransform)) return holder.GetComponent<RectTransform>() ?? holder.AddComponent<RectTransform>();
        return holder.AddComponent(t);
    }

    public static void Shoot(bool down)
    {
        UnityHost.SetButton("Player1_Shoot", down);
    }

    // An enemy as the spawner leaves it: a monster on the Enemies layer with a health and a trigger body.
    public static TopDown_custom_health Enemy(Vector3 position, int hp = 10000)
    {
        TopDown_custom_health health = null;
        UnityHost.Batch(() =>
        {
            var e = new GameObject("Enemy");
            e.tag = "Enemy";
            e.layer = LayerMask.NameToLayer("Enemies");
            e.transform.position = position;
            var box = e.AddComponent<BoxCollider2D>();
            box.size = new Vector2(1, 1);
            health = e.AddComponent<TopDown_custom_health>();
            health.MaximumHealth = hp;
            health.InitialHealth = hp;
            health.CurrentHealth = hp;
            e.AddComponent<TopDown_custom_monster>();
        });
        return health;
    }
}
