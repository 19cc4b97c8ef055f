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

public static partial class Scenes
{
    /// <summary>
    /// The position of each name is its build index: Title_scene is 0, which Session.BootTitle
    /// loads with LoadScene(0), Loading_scene is 1, Lobby_scene 2, and the three maps 3 to 5.
    /// </summary>
    public static readonly string[] Build = { "Title_scene", "Loading_scene", "Lobby_scene", "Parasol", "Spark", "Lormevan" };

    // A fresh world, as when Unity starts the player: save folder, stand-in state, build scenes and their builders.
    public static void Reset(string dataPath)
    {
        // Session.BootTitle calls this before it loads build index 0, so every boot starts from
        // this state. The data path is set after the host's reset, so the save that the title
        // reads comes from the folder the caller chose.
        UnityHost.Reset();
        UnityHost.PersistentDataPath = dataPath;
        // A fixed seed gives the same random sequence on every run that makes the same calls, so
        // two sessions on the same save play out alike.
        UnityEngine.Random.InitState(20261210);
        // This drops listeners that an earlier session in the same process registered, such as a
        // Watcher's. Without it, they would keep receiving damage and life-cycle events.
        MMEventManager.Clear();
        DarkTonic.MasterAudio.MasterAudio.ResetState();
        Steamworks.SteamLocalStore.Reset();
        UnityEngine.AddressableAssets.Addressables.ClearRegistry();
        DG.Tweening.DOTween.Clear();
        PhotosesitiveManager.isFirstView = true;
        // the game's static fields as a new process holds them
        new Settings_static_data().Reset();
        BattleStaticData.weapon_opened = new Dictionary<string, bool>();
        // With a fresh save, the default weapon is Gauntlet and the default avatar is Normal (set
        // below).
        BattleStaticData.selectedWeapon = "Gauntlet";
        BattleStaticData.soul_code_list = null;
        BattleStaticData.equip_soulcodes = new List<string>();
        BattleStaticData.soul_gem_count = 0;
        BattleStaticData.soulcode_slots = new List<bool>();
        BattleStaticData.open_soul_code = PixelCrushers.DialogueSystem.QuestState.Active;
        BattleStaticData.parasol_lv_clear_data_seen_list = null;
        BattleStaticData.spark_lv_clear_data_seen_list = null;
        BattleStaticData.lormevan_lv_clear_data_seen_list = null;
        BattleStaticData.valkyries_data_seen_list = null;
        BattleStaticData.upgrade_elements_lv = new Dictionary<string, int>();
        BattleStaticData.upgrade_elements_value = new Dictionary<string, float>();
        BattleStaticData.avatars = new Dictionary<string, bool>();
        BattleStaticData.avatar_locked = new Dictionary<string, bool>();
        BattleStaticData.selected_avatar = "Normal";
        BattleStaticData.unlocked_avatar_list = new List<string>();
        Avatar_condition_data.unlocked_avatar_list = new List<string>();
        Steam_complete_manager.is_logined = false;
        Steam_complete_manager.save_file_name = "";
        // These two flags go back to the values a new process starts with, so a second boot in the
        // same process does not inherit the first boot's title and lobby state.
        Lobby_manager.is_first_game_on = true;
        Infinite_title_manager.is_initialize = false;
        // The enemy caches are emptied because their entries belong to the previous boot's scenes.
        EnemyCachingManager.enemyInfos.Clear();
        EnemyCachingManager.enemyPoolers.Clear();
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base = null;
        // Session.Enter and Watcher.Play read this instance after a map loads, so clearing it
        // means they only see the manager of the map just loaded.
        Infinity_mode_game_manager.instance = null;
        // Registering comes last, after all static state is reset, because the builders run when
        // their scenes load and read that state.
        Register();
    }

    public static void Register()
    {
        // The build list is set before the builders, so both LoadScene(0) and loading by scene
        // name resolve to a registered builder.
        UnityHost.SetBuildScenes(Build);
        UnityHost.RegisterScene("Title_scene", Title);
        UnityHost.RegisterScene("Loading_scene", Loading);
        UnityHost.RegisterScene("Lobby_scene", Lobby);
        UnityHost.RegisterScene("Parasol", Parasol);
        UnityHost.RegisterScene("Spark", Spark);
        UnityHost.RegisterScene("Lormevan", Lormevan);
        Avatars();
    }

    // ---- placeholders: what the scene's inspector would have wired (blank UI and art) ----
    static readonly Type[] placeholderTypes = { typeof(GameObject), typeof(Transform), typeof(RectTransform), typeof(CanvasGroup),
        typeof(TextMeshProUGUI), typeof(TMP_Text), typeof(Text), typeof(Image), typeof(Button), typeof(Slider), typeof(Toggle),
        typeof(SpriteRenderer), typeof(Animator), typeof(MMProgressBar) };

    /// <summary>
    /// Passing false keeps the new object's local position, rotation and scale at identity, so
    /// every child sits at its parent's origin.
    /// </summary>
    public static GameObject Child(GameObject parent, string name)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent.transform, false);
        return g;
    }

    /// <summary>
    /// Returns the GameObject, not the component. Piece below returns the component instead.
    /// </summary>
    public static GameObject Child<T>(GameObject parent, string name) where T : Component
    {
        var g = Child(parent, name); g.AddComponent<T>(); return g;
    }

    static T Piece<T>(GameObject parent, string name) where T : Component { return Child<T>(parent, name).GetComponent<T>(); }

    // What loading the scene does to a component's serialized fields: arrays, lists and [Serializable] classes are never null,
    // and the UI/art references the inspector wired get a blank placeholder child (damage-number prefabs an inert prefab).
    public static T Wire<T>(T c, params string[] skip) where T : Component
    {
        // Walks from the runtime type up to, but not including, MonoBehaviour. DeclaredOnly lists
        // each level's fields once, and walking the levels is the only way to reach private fields
        // of base classes. For a component that does not derive from MonoBehaviour, the t != null
        // check ends the loop at object.
        for (var t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // Only the fields Unity would serialize are touched: public fields, or private
                // ones marked [SerializeField].
                if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                // Names passed in skip are left exactly as the component set them, and so are
                // readonly and [NonSerialized] fields.
                if (Array.IndexOf(skip, f.Name) >= 0 || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                var ft = f.FieldType;
                // Example: a null int[] field becomes int[0], and a null List<string> becomes an
                // empty list. A [Serializable] class gets a new instance only if it has a
                // parameterless constructor. A null string stays null.
                if (f.GetValue(c) == null && !typeof(UnityEngine.Object).IsAssignableFrom(ft))
                {
                    // Unity's serializer never leaves a serialized array, list or [Serializable] class field null.
                    if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
                    else if (ft.IsClass && !ft.IsAbstract && ft.IsDefined(typeof(SerializableAttribute), false) && ft.GetConstructor(Type.EmptyTypes) != null && ft != typeof(string)) f.SetValue(c, Activator.CreateInstance(ft));
                    // A field that was filled is finished. Anything still null, such as a
                    // delegate, falls through; it matches neither the DamageNumber check nor the
                    // placeholder types, so it stays null.
                    if (f.GetValue(c) != null) continue;
                }
                // The cast makes the comparison use Unity's null check, so a destroyed reference
                // also counts as missing.
                if (ft == typeof(DamageNumbersPro.DamageNumber) && f.GetValue(c) as UnityEngine.Object == null)
                {
                    // Each such field gets its own prefab, named after the field, that carries
                    // only a DamageNumber component.
                    f.SetValue(c, UnityHost.Prefab(f.Name, p => p.AddComponent<DamageNumbersPro.DamageNumber>()).GetComponent<DamageNumbersPro.DamageNumber>());
                    continue;
                }
                // The match is on the exact type. A field typed Button gets a placeholder, but a
                // field typed as Button's base class Selectable stays null.
                if (Array.IndexOf(placeholderTypes, ft) < 0) continue;
                // References that are already set are kept. This is why Options can wire fields by
                // hand first and call Wire afterwards.
                if (f.GetValue(c) as UnityEngine.Object != null) continue;
                // The placeholder child is named after the field.
                var g = Child(c.gameObject, f.Name);
                // A GameObject field takes the child itself and a Transform field takes its
                // transform. TMP_Text is abstract, so it gets a concrete TextMeshProUGUI. Any
                // other listed type reuses a matching component on the child, or adds one.
                if (ft == typeof(GameObject)) f.SetValue(c, g);
                else if (ft == typeof(Transform)) f.SetValue(c, g.transform);
                else if (ft == typeof(TMP_Text)) f.SetValue(c, g.AddComponent<TextMeshProUGUI>());
                else f.SetValue(c, g.GetComponent(ft) ?? g.AddComponent(ft));
            }
        // Returning the component lets callers wire it inline, as Title does with the title
        // manager.
        return c;
    }

    // ---- the managers that persist from the title on (DontDestroyOnLoad in the game) ----
    static void Persistent()
    {
        // A data manager that already exists means the managers survived an earlier load through
        // DontDestroyOnLoad, so a later load of Title_scene builds no second set.
        if (UnityEngine.Object.FindObjectOfType<Infinity_mode_data_manager>() != null) return;
        var root = new GameObject("Managers");
        // Marking the root keeps every manager created under it across scene loads.
        UnityEngine.Object.DontDestroyOnLoad(root);
        Child<Infinity_mode_data_manager>(root, "Infinity_mode_data_manager");
        Child<Steam_complete_manager>(root, "Steam_complete_manager");
        Options(Child<Game_option_manager>(root, "Game_option_manager").GetComponent<Game_option_manager>());
        var adm = Child<AddressableDataManager>(root, "AddressableDataManager").GetComponent<AddressableDataManager>();
        // The atlases are empty. The four labels name the three map scenes and the avatars.
        adm.AddonAtlas = new UnityEngine.U2D.SpriteAtlas { name = "Addon_atlas" };
        adm.UpgradeNodeAtlas = new UnityEngine.U2D.SpriteAtlas { name = "Upgrade_node_atlas" };
        adm.ParasolLoadLabel = new UnityEngine.AddressableAssets.AssetLabelReference("Parasol");
        adm.SparkLoadLabel = new UnityEngine.AddressableAssets.AssetLabelReference("Spark");
        adm.LormevanLoadLabel = new UnityEngine.AddressableAssets.AssetLabelReference("Lormevan");
        adm.AvatarLoadLabel = new UnityEngine.AddressableAssets.AssetLabelReference("Avatar");
        Child<DarkTonic.MasterAudio.MasterAudio>(root, "MasterAudio");
        Child<DarkTonic.MasterAudio.PlaylistController>(root, "PlaylistController");
        var dm = Child<PixelCrushers.DialogueSystem.DialogueSystemController>(root, "Dialogue Manager");
        // The dialogue UI is a child of the Dialogue Manager object.
        DialoguePortrait(Child<PixelCrushers.DialogueSystem.StandardDialogueUI>(dm, "Dialogue UI"));
        dm.AddComponent<Dialogue_event_player>();   // the conversations' events call it
        dm.AddComponent<Pause_during_conversation_custom>();
        dm.AddComponent<Dialogue_localizer>();
        StoryManager(root);
    }

    // The options canvas: setting panel (buttons named as Setting_panel_controller_input_co reads them, each with its label) and language panel.
    static void Options(Game_option_manager o)
    {
        var canvas = Child<Canvas>(o.gameObject, "Option_canvas");
        // All three panels start hidden, and the Open_ methods wired below show them.
        o.option_panel = Child(canvas, "Option_panel"); o.option_panel.SetActive(false);
        o.setting_panel = Child(canvas, "Setting_panel"); o.setting_panel.SetActive(false);
        o.language_panel = Child(canvas, "Language_panel"); o.language_panel.SetActive(false);
        // the option panel: its setting and close buttons
        Piece<Button>(o.option_panel, "Setting").onClick.AddListener(o.Open_setting_panel);
        Piece<Button>(o.option_panel, "Close").onClick.AddListener(o.Close_option_panel);
        foreach (var lang in Settings_static_data.support_languages)   // a button per language: choose it, then close the panel
        {
            // Each language button gets a Text child as its label.
            var pick = Child<Button>(o.language_panel, lang); Child<TextMeshProUGUI>(pick, "Text");
            // A C# foreach gives each iteration its own lang, so each button selects its own
            // language and not the last one in the loop.
            pick.GetComponent<Button>().onClick.AddListener(() => o.Select_language(lang));
            // Listeners run in the order they were added, so the language is chosen before the
            // panel closes.
            pick.GetComponent<Button>().onClick.AddListener(o.Close_language_panel);
        }
        GameObject Labelled<T>(string name) where T : Component { var g = Child<T>(o.setting_panel, name); Child<TextMeshProUGUI>(g, "Text"); return g; }
        o.screen_toggle = Labelled<Toggle>("Screen_mode").GetComponent<Toggle>();
        o.bgm_slider = Labelled<Slider>("BGM").GetComponent<Slider>();
        o.sfx_slider = Labelled<Slider>("SFX").GetComponent<Slider>();
        o.language_setting_button = Labelled<Button>("Language").GetComponent<Button>();
        // These four fields hold the GameObject itself, unlike the ones above, which take the
        // component.
        o.resolution_setting_button = Labelled<Button>("Resolution");
        o.fullscreen_button = Labelled<Button>("Full_screen");
        o.bgm_button = Labelled<Button>("BGM_button");
        o.sfx_button = Labelled<Button>("SFX_button");
        // The assignment puts the arrow's GameObject into language_right_button and its Image into
        // language_right_image. The arrow's Button is added at 558.
        o.language_right_image = (o.language_right_button = Child<Image>(o.setting_panel, "Lang_right")).GetComponent<Image>();
        o.language_left_image = (o.language_left_button = Child<Image>(o.setting_panel, "Lang_left")).GetComponent<Image>();
        var fps = Labelled<Button>("FPS");   // the frame-rate button, its label the frame rate
        // Passing true also searches inactive children, so the label is found even while the
        // setting panel is hidden.
        o.fpsText = fps.GetComponentInChildren<TextMeshProUGUI>(true);
        // what each control calls: sliders and toggle as they change, buttons and arrows as they are clicked
        o.bgm_slider.onValueChanged.AddListener(v => o.Change_bgm_volume());
        o.sfx_slider.onValueChanged.AddListener(v => o.Change_sfx_volume());
        o.screen_toggle.onValueChanged.AddListener(on => o.Set_screen_mode());
        o.fullscreen_button.GetComponent<Button>().onClick.AddListener(o.Screen_toggle);
        o.resolution_setting_button.GetComponent<Button>().onClick.AddListener(o.Set_screen_resolution);
        o.language_setting_button.onClick.AddListener(o.Open_language_panel);
        o.language_right_button.AddComponent<Button>().onClick.AddListener(o.Language_right_btn);
        o.language_left_button.AddComponent<Button>().onClick.AddListener(o.Language_left_btn);
        fps.GetComponent<Button>().onClick.AddListener(o.FPSSetting);
        // Wire runs last, so every reference set above is kept and only the fields left unassigned
        // get placeholders.
        Wire(o);
    }

    // ---- Title_scene (build index 0) ----
    public static Camera MainCamera()
    {
        // The MainCamera tag is what makes Camera.main find this camera. Watcher.Play uses it to
        // turn an enemy's position into a mouse position.
        var cam = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        // An orthographic size of 9 is half the view height, so the camera shows 18 world units
        // from top to bottom.
        cam.orthographic = true; cam.orthographicSize = 9f;
        // At z -10 the camera looks along +z toward objects placed at z 0.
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
        // Wire must run first, because the panels used below, such as language_panel,
        // game_start_panel and menu, are the placeholders it creates.
        var tm = Wire(Child(canvas, "Infinite_title_manager").AddComponent<Infinite_title_manager>());
        foreach (var lang in Settings_static_data.support_languages) Child<Button>(tm.language_panel, lang).GetComponent<Button>().onClick.AddListener(() => tm.Select_language(lang));
        // the start button opens the start panel: its start enters the game, its back closes it
        tm.start_btn.onClick.AddListener(tm.Open_game_start_panel);
        // Session.PressStart finds this button by its child name, Start, so the name must not
        // change.
        Piece<Button>(tm.game_start_panel, "Start").onClick.AddListener(tm.Game_start);
        Piece<Button>(tm.game_start_panel, "Back").onClick.AddListener(tm.Close_game_start_panel);
        // the menu's other buttons: options (the persistent option manager's panel), language, credits, quit
        var option = Piece<Button>(tm.menu, "Option"); option.onClick.AddListener(() => Game_option_manager.Instance.Open_option_panel());
        var language = Piece<Button>(tm.menu, "Language"); language.onClick.AddListener(tm.Open_language_panel);
        var credits = Piece<Button>(tm.menu, "Credits"); credits.onClick.AddListener(tm.Show_credits);
        Piece<Button>(tm.credit_panel, "Close").onClick.AddListener(() => tm.credit_panel.SetActive(false));   // the credits' close button
        var quit = Piece<Button>(tm.menu, "Quit"); quit.onClick.AddListener(tm.Quit_game);
        // the save resets: the button that asks, the panel's confirm and cancel (whole save, then Lormevan's)
        tm.dataInitBtn.AddComponent<Button>().onClick.AddListener(tm.Open_reset_save_panel);
        Piece<Button>(tm.reset_panel, "Confirm").onClick.AddListener(tm.Initialize_save_data);
        tm.cancle_button.onClick.AddListener(tm.Close_reset_save_panel); tm.cancle_button.onClick.AddListener(tm.Close_reset);
        tm.stage3DataInitBtn.AddComponent<Button>().onClick.AddListener(tm.Open3StageDataResetPanel);
        Piece<Button>(tm.stage3ResetPanel, "Confirm").onClick.AddListener(tm.Initialize_stage3_save_date);
        tm.stage3CancleButton.onClick.AddListener(tm.Close_3Stage_reset_save_panel); tm.stage3CancleButton.onClick.AddListener(tm.Close_reset);
        // Wire created these panels active, so they are hidden here to match the title's opening
        // state.
        foreach (var hidden in new[] { tm.game_start_panel, tm.reset_panel, tm.complete_panel, tm.stage3ResetPanel, tm.credit_panel, tm.language_panel }) hidden.SetActive(false);
        // The order of this list is the order of the menu's selectables, from Start down to Quit.
        tm.menu.AddComponent<Controller_UI_pointer>().selectable_objects = new Selectable[] { tm.start_btn, option, language, credits, quit };
        // Session.Press selects a button and TakePanels sets the selected object through
        // EventSystem.current; both rely on this EventSystem.
        Child<UnityEngine.EventSystems.EventSystem>(canvas, "EventSystem").AddComponent<UnityEngine.EventSystems.StandaloneInputModule>();
        Child<Input_device_checker>(canvas, "Input_device_checker").GetComponent<Input_device_checker>().is_title = true;

        var warn = Child(canvas, "Photosensitive_warning");
        var pm = warn.AddComponent<PhotosesitiveManager>();
        pm.canvasGroup = warn.AddComponent<CanvasGroup>();
        // The warning's texts are TextMeshPro objects whose Text_localizer fills them from the
        // given ids.
        pm.title = Child<TextMeshProUGUI>(warn, "Title").AddComponent<Text_localizer>(); pm.title.text_id = "Photosensitive_warning_title";
        pm.text = Child<TextMeshProUGUI>(warn, "Text").AddComponent<Text_localizer>(); pm.text.text_id = "Photosensitive_warning_text";
        // The warning knows the title manager. The session waits until the title screen shows,
        // after the logo and this warning.
        pm.title_manager = tm;
    }

    // ---- Loading_scene ----
    public static void Loading()
    {
        var g = new GameObject("Loading");
        // Session.Enter loads a map through MMSceneLoadingManager.LoadScene(map, "Loading_scene"),
        // so this scene runs between the title and the map.
        var lm = Wire(g.AddComponent<MMSceneLoadingManager>());
        lm.LoadingText = Child<Text>(g, "LoadingText").GetComponent<Text>();
        // The loading actions are given the scene's loading manager.
        g.AddComponent<Loading_action_manager>().loading_manager = lm;
        Child<TextMeshProUGUI>(g, "Tip_text").AddComponent<Loading_page_tips_localizer>();
    }

    // ---- prefabs (inert until instantiated), registered as the build's Addressables and pools would hold them ----
    static int Layer(string n) { return LayerMask.NameToLayer(n); }

    public static GameObject Pooler(GameObject parent, string name, GameObject prefab, int size)
    {
        var g = Child(parent, name);
        var p = g.AddComponent<MMSimpleObjectPooler>();
        // With PoolCanExpand set, a pool whose objects are all in use grows instead of running
        // out. For example, a pool of size 10 can still hand out an eleventh object.
        p.GameObjectToPool = prefab; p.PoolSize = size; p.PoolCanExpand = true;
        return g;
    }
}
