// The rewards: the level-up reward screen and its reward scripts, the relic chest, the Addon_manager with its addon collector,
// the addon connector and weapon upgrader panels, and the addon pieces the player prefab holds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using PrirovexGames;
using TMPro;
using TwoDHomingMissiles;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    // The level-up reward screen: a panel of reward buttons, each holding its own reward scripts; the relic panel likewise.
    static void RewardCanvas(GameObject gui, Infinity_mode_game_manager cm)
    {
        var canvas = Child<CanvasGroup>(gui, "Reward_canvas");
        Child<TextMeshProUGUI>(Child(canvas, "Top_frame"), "Direction_description");
        Child<TextMeshProUGUI>(canvas, "Reward_description");
        var panel = Child(canvas, "Reward_panel");
        cm.reward_canvas = canvas; canvas.SetActive(false);
        cm.reward_button = Enumerable.Range(0, 3).Select(i => RewardButton(panel, "Reward_button_" + i, i)).ToArray();
        // hovering a reward shows its description and the hacker's tooltip; leaving hides them
        foreach (var s in cm.reward_button.Select(b => b.GetComponent<Reward_select_button>()))
        {
            Trigger(s.gameObject, EventTriggerType.PointerEnter, () => s.Show_hover_description(true), s.Popup_tooltip_info);
            Trigger(s.gameObject, EventTriggerType.PointerExit, () => s.Show_hover_description(false), s.Popdown_tooltip_info);
        }
        var relicCanvas = Child<CanvasGroup>(gui, "Relic_select_canvas");
        Child<TextMeshProUGUI>(relicCanvas, "Content");
        cm.relic_canvas = relicCanvas; relicCanvas.SetActive(false);
        var relicPanel = Child(relicCanvas, "Reward_panel");
        cm.relic_button = Enumerable.Range(0, 3).Select(i => RewardButton(relicPanel, "Relic_button_" + i, i)).ToArray();
        // hovering a relic shows its content and marks it; the canvas's select button takes the marked relic
        foreach (var b in cm.relic_button) Trigger(b, EventTriggerType.PointerEnter, b.GetComponent<Reward_select_button>().Show_relic_content);
        Piece<Button>(relicCanvas, "Select_button").onClick.AddListener(cm.RelicSelectClick);
        cm.relic_reroll_btn = Child<Button>(relicCanvas, "Reroll_button").GetComponent<Button>();
        Child<TextMeshProUGUI>(cm.relic_reroll_btn.gameObject, "Text");
        cm.relic_reroll_btn.onClick.AddListener(cm.Relic_reroll);
        cm.main_addon_reroll_btn = Child<Button>(gui, "Reroll_button").GetComponent<Button>();
        Child<TextMeshProUGUI>(cm.main_addon_reroll_btn.gameObject, "Text");
        cm.main_addon_reroll_btn.onClick.AddListener(cm.Main_addon_reroll);
    }

    static GameObject RewardButton(GameObject parent, string name, int index)
    {
        var b = Child<Button>(parent, name);
        Child<Image>(b, "Reward_image");
        var select = Wire(b.AddComponent<Reward_select_button>());
        select.button_idx = index;
        select.description_bg.SetActive(false);   // its description, shown while the reward is hovered
        var holder = Child(b, "Rewards"); holder.SetActive(false);
        select.rewards = new Reward_base[] { holder.AddComponent<Reward_addon>(), holder.AddComponent<Reward_addon_level_up>(), holder.AddComponent<Reward_weapon_upgrader>(),
            holder.AddComponent<Reward_recovery>(), holder.AddComponent<Reward_ethereum>(), holder.AddComponent<Reward_relic>() };
        foreach (var r in select.rewards) Wire(r);
        b.GetComponent<Button>().onClick.AddListener(select.Click_to_reward_select);
        b.SetActive(false);
        return b;
    }

    // An EventTrigger entry on a control, as the inspector lists them: its calls when the pointer or the selection does what it names.
    static void Trigger(GameObject control, EventTriggerType type, params UnityAction[] calls)
    {
        var trigger = control.GetComponent<EventTrigger>();
        if (trigger == null) trigger = control.AddComponent<EventTrigger>();
        var entry = new EventTrigger.Entry { eventID = type };
        foreach (var call in calls) entry.callback.AddListener(_ => call());
        trigger.triggers.Add(entry);
    }

    // Parasol's breakable item box: broken by the player's attacks (its health's death event calls Call_drop_item), it drops one
    // of the field items the Drop_item_manager knows.
    static GameObject ItemBoxPrefab()
    {
        return UnityHost.Prefab("Item_box", g =>
        {
            g.tag = "MapObject"; g.layer = Layer("Breakable_obstacles");
            g.AddComponent<BoxCollider2D>(); g.AddComponent<SpriteRenderer>();
            g.AddComponent<Drop_item_call>();
            var h = g.AddComponent<Health>(); h.MaximumHealth = 20; h.InitialHealth = 20;
            g.AddComponent<Death_event>().call = "Call_drop_item";
        });
    }

    // A single relic dropped on the field (the Addon_manager's random_single_relic_pooler): walked onto, it gives a boss relic;
    // broken by the player's attacks, it drops gold instead.
    static GameObject SingleRelicPrefab()
    {
        return UnityHost.Prefab("Random_single_relic", g =>
        {
            g.layer = Layer("Breakable_obstacles");
            g.AddComponent<CircleCollider2D>().isTrigger = true;
            var h = g.AddComponent<Relic_health>(); h.MaximumHealth = 30; h.InitialHealth = 30; h.drop_gold_amounts = 5;
            g.AddComponent<Reward_random_single_relic>().model_sprite = Child<SpriteRenderer>(g, "Model").GetComponent<SpriteRenderer>();
        });
    }

    // The boss's relic chest the run manager's Relic_pool hands out when a boss falls.
    static GameObject RelicChestPrefab()
    {
        return UnityHost.Prefab("Boss_relic_chest", g =>
        {
            g.AddComponent<CircleCollider2D>().isTrigger = true;
            g.AddComponent<Reward_select_boss_relic>();
        });
    }

    // The Addon_manager: every addon's script under its collector (the duos on Duo_collector) with the prefabs and pools each one
    // spawns from, the addon connector and weapon upgrader panels, the addon test panel (closed), the main weapons' prefabs (Weapons).
    public static Addon_manager Addons(GameObject managers)
    {
        var addons = Child(managers, "Addon_manager");
        var collector = Child(addons, "Addon_collector"); Child(collector, "Duo_collector");
        var am = addons.AddComponent<Addon_manager>();
        am.addon_collector = collector;
        am.gameVersion = Addon_manager.AddonNum.Standard_6; // the full game, not the prologue demo
        am.interactable_button_guide = Child(addons, "Interact_guide"); am.interactable_button_guide.SetActive(false);
        var pools = GameObject.Find("Global_pools");
        if (pools != null) Pooler(pools, "AxeArriveParticlePool", UnityHost.Prefab("AxeArriveParticle", g => g.AddComponent<MMPoolableObject>()), 5);
        var test = Child(managers, "Addon_testManager").AddComponent<Addon_testManager>();
        test.addonTestPanel = Child(test.gameObject, "Addon_test_panel"); test.weaponTestPanel = Child(test.gameObject, "Weapon_test_panel"); test.relicTestPanel = Child(test.gameObject, "Relic_test_panel");
        test.addonTestPanel.SetActive(false); test.weaponTestPanel.SetActive(false); test.relicTestPanel.SetActive(false);
        // its addon buttons, wired as the connector wires its choices (a click takes the addon); a duo's button opens once both
        // addons it needs are taken (the game's Check_DuoAndLegend pairs)
        var links = new Functions_collector().upgrade_link_funcs;
        var testButtons = links.Keys.Where(id => id.StartsWith("A")).ToDictionary(id => id, id => Piece<Button>(test.addonTestPanel, id));
        foreach (var id in testButtons.Keys) links[id](testButtons[id]);
        foreach (var duo in ("ADU_016 ACR_024 ABO_024,ADU_026 ABO_014 ARE_044,ADU_036 ACR_014 ARE_054,ADU_046 ABO_014 APO_024,ADU_056 ACR_014 APO_014,"
            + "ADU_066 APO_014 ARE_054,ADU_076 AIC_024 ARE_024,ADU_086 AIC_014 ADR_014,ADU_096 ARE_014 ADR_024,ADU_106 ACR_044 AIC_014,ADU_116 ACR_054 ADR_024,"
            + "ADU_126 ACR_044 ARE_024,ADU_136 ABO_044 APO_054,ADU_146 ABO_054 AIC_044,ADU_156 AIC_054 APO_044,ADU_166 ABO_044 ADR_044,ADU_176 AIC_054 ADR_054,"
            + "ADU_186 APO_054 ADR_044").Split(',').Select(d => d.Split(' ')))
        {
            var checker = testButtons[duo[0]].gameObject.AddComponent<AddonTestChecker>();
            checker.addonA = testButtons[duo[1]]; checker.addonB = testButtons[duo[2]];
            testButtons[duo[0]].interactable = false;
            test.testCheckers.Add(checker);
        }
        am.addon_connector_ui = AddonConnector(addons);
        am.weaponUpgrade_connector_ui = WeaponUpgrader(addons);
        Weapons(am);
        CriticalAddons(am, collector);
        BoltAddons(am, collector);
        IceAddons(am, collector);
        PoisonAddons(am, collector);
        RemoteBombAddons(am, collector);
        DroneAddons(am, collector);
        DuoAddons(am, collector);
        // the addons whose scripts need nothing more from the scene
        foreach (var t in new[] { typeof(Addon_critical_dash_ability_1), typeof(Addon_critical_loop), typeof(Addon_critical_support_1), typeof(Addon_critical_support_2),
            typeof(Addon_critical_utility_movement), typeof(Addon_bolt_dash_1), typeof(Addon_bolt_loop), typeof(Addon_bolt_skill_thunder_wave), typeof(Addon_bolt_sub_1),
            typeof(Addon_bolt_sub_2), typeof(Addon_ice_dash_1), typeof(Addon_ice_loop), typeof(Addon_ice_skill_2), typeof(Addon_ice_support_1), typeof(Addon_ice_support_2),
            typeof(Addon_poison_dash_1), typeof(Addon_poison_loop), typeof(Addon_poison_skill_1), typeof(Addon_poison_support_1), typeof(Addon_poison_support_2),
            typeof(Addon_remoteBomb_dash_1), typeof(Addon_remoteBomb_loop), typeof(Addon_remoteBomb_skill_1), typeof(Addon_remoteBomb_support_1),
            typeof(Addon_remoteBomb_support_2), typeof(Addon_drone_Support_2) })
            Child(collector, t.Name).AddComponent(t);
        Wire(am);
        am.hackerTooltipParent.SetActive(false);   // the hacker's tooltip, shown while a reward is hovered
        var effect = UnityHost.Prefab("Effect", g => { g.AddComponent<MMPoolableObject>(); g.AddComponent<LightningBolt2D>(); g.AddComponent<ParticleSystem>(); });
        Holders(am, effect);
        foreach (var a in collector.GetComponentsInChildren<Addon_base>(true)) Holders(Wire(a), effect);
        collector.GetComponentInChildren<Addon_drone_core_2_motherShip>(true).motherShip = null;   // the ship comes from its pool
        return am;
    }

    // What a prefab's plain references hold when the code only plays or pools them: feedbacks, effect pools, holders, particles.
    static void Holders(Component c, GameObject effect)
    {
        foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var v = f.GetValue(c);
            if (v != null && !(v is UnityEngine.Object o && o == null)) continue;
            if (f.FieldType == typeof(MoreMountains.Feedbacks.MMFeedbacks)) f.SetValue(c, Child(c.gameObject, f.Name).AddComponent<MoreMountains.Feedbacks.MMFeedbacks>());
            else if (f.FieldType == typeof(MMSimpleObjectPooler)) f.SetValue(c, Pool(c.gameObject, f.Name, effect));
            else if (f.FieldType == typeof(GameObject)) f.SetValue(c, Child(c.gameObject, f.Name));
            else if (f.FieldType == typeof(ParticleSystem)) f.SetValue(c, Child(c.gameObject, f.Name).AddComponent<ParticleSystem>());
            else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
        }
    }

    // A projectile prefab as the addon prefabs hold it: trigger body, damage on touch against enemies, poolable.
    static GameObject AddonShot<T>(string name, int damage, Action<GameObject> extra = null) where T : Component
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
            touch.InvincibilityDuration = 0f; touch.is_block_same_enemy_hitted = true;   // as the player's shots: no immunity after its hit, one hit on the enemy it touches
            if (g.GetComponent<T>() == null) g.AddComponent<T>();
            foreach (var p in g.GetComponents<MMPoolableObject>()) if (p.LifeTime == 0f) p.LifeTime = 1.5f;   // back to the pool
            foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (f.FieldType.IsArray && f.GetValue(g.GetComponent<T>()) == null) f.SetValue(g.GetComponent<T>(), Array.CreateInstance(f.FieldType.GetElementType(), 0));
        });
    }

    // A shot that flies 15 units a second for its 1.5 s (about 22 units): the icicles, the darts, the basic skill's bolts.
    static void Flying(GameObject g) { g.AddComponent<TopDown_custom_projectile>().Speed = 150f; }

    // A poison mushroom: a one-hit body whose breaking lets out its blast.
    static GameObject Mushroom(string name, GameObject blast, Action<GameObject> extra = null)
    {
        return UnityHost.Prefab(name, g =>
        {
            var body = g.AddComponent<CircleCollider2D>();
            body.radius = 0.5f; body.isTrigger = true;
            g.AddComponent<MMPoolableObject>();
            g.AddComponent<Mushroom_model_script>();
            g.AddComponent<Custom_weapon>().mushroom_explosion_pooler = Pool(g, "Blast_pool", blast);
            var health = g.AddComponent<Custom_weapon_health>();
            health.is_mushroom = true; health.InitialHealth = 1; health.MaximumHealth = 1;
            extra?.Invoke(g);
        });
    }

    // A blast: it strikes each enemy in it once (the enemy immune while the blast lasts).
    static GameObject Blast(string name, int damage, float lifetime = 0f, float radius = 0.5f)
    {
        var blast = AddonShot<MMPoolableObject>(name, damage, g => { g.AddComponent<MMPoolableObject>().LifeTime = lifetime; g.GetComponent<CircleCollider2D>().radius = radius; });
        blast.GetComponent<TopDown_Custom_DamageOnTouch>().InvincibilityDuration = lifetime;
        return blast;
    }

    // A Custom_weapon (as the addon prefabs hold them) spawning from a pool of the given prefab.
    static Custom_weapon AddonWeapon(GameObject parent, string name, GameObject prefab, bool off = false)
    {
        var w = Child(parent, name);
        var weapon = w.AddComponent<Custom_weapon>();
        weapon.Custom_weapon_ObjectPooler = Pool(w, "Pool", prefab);
        if (off) w.SetActive(false);
        return weapon;
    }

    static T Addon<T>(GameObject collector) where T : Component
    {
        return Child(collector, typeof(T).Name).AddComponent<T>();
    }

    // The addon connector panel: every serialized reference its code reaches, four Addon_buttons under the button parent.
    static GameObject AddonConnector(GameObject parent)
    {
        var go = Child(parent, "Addon_connector_ui");
        go.SetActive(false);
        var connector = go.AddComponent<Addon_connector_ui>();
        go.AddComponent<Controller_UI_pointer>();
        foreach (var f in typeof(Addon_connector_ui).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.GetValue(connector) != null && !(f.GetValue(connector) is UnityEngine.Object o && o == null)) continue;
            if (f.FieldType == typeof(GameObject)) f.SetValue(connector, Framed(go, f.Name));
            else if (f.FieldType == typeof(Image) || f.FieldType == typeof(TextMeshProUGUI) || f.FieldType == typeof(Button) || f.FieldType == typeof(RectTransform))
                f.SetValue(connector, Framed(go, f.Name).AddComponent(f.FieldType));
        }
        connector.reroll_btn.gameObject.AddComponent<TextMeshProUGUI>();
        connector.reroll_btn.onClick.AddListener(connector.Reroll_upload);
        connector.all_arrows = new[] { Framed(go, "arrow0") };
        connector.level_4_arrows = new[] { Framed(go, "arrow4") };
        connector.highlightManager = HighlightBoxes(connector.UpgradePopUpExceptionHandling, go);
        // the skill-swap warning's cancel button
        Piece<Button>(connector.warningPanel, "Cancel_button").onClick.AddListener(connector.Cancel_change);
        connector.icon_images = new List<Image>();
        connector.icon_Image_Popup_scripts = new List<Icon_image_popup>();
        var buttons = Child(go, "Buttons");
        Child(buttons, "LegendVfx"); Child(buttons, "DuoVfx");
        for (int i = 0; i < 4; i++)
        {
            var b = Child(buttons, "Addon_button_" + i);
            b.AddComponent<RectTransform>();
            var button = b.AddComponent<Button>();
            var script = b.AddComponent<Addon_button>();
            script.addon_connector_script = connector;
            script.current_popup_image = b.AddComponent<Image>();
            connector.addon_ui_buttons.Add(button);
            connector.addon_button_scripts.Add(script);
            connector.infoIconHighlights.Add(Framed(go, "Info_highlight_" + i));
            var icon = Framed(go, "Icon_" + i).AddComponent<Image>();
            connector.icon_images.Add(icon);
            connector.icon_Image_Popup_scripts.Add(icon.gameObject.AddComponent<Icon_image_popup>());
            // hovering a choice shows its info, leaving shows the chosen one's again; the highlight box follows the selection
            int k = i;
            Trigger(b, EventTriggerType.PointerEnter, script.Popup_Pointer_enter_info);
            Trigger(b, EventTriggerType.PointerExit, script.Popup_origin_info);
            Trigger(b, EventTriggerType.Select, () => connector.ChangeHighlightBox(k));
        }
        go.GetComponent<Controller_UI_pointer>().selectable_objects = connector.addon_ui_buttons.ToArray();
        connector.addon_ui_button_0 = connector.addon_ui_buttons[0];
        connector.addon_ui_button_1 = connector.addon_ui_buttons[1];
        connector.addon_ui_button_2 = connector.addon_ui_buttons[2];
        connector.addon_ui_button_3 = connector.addon_ui_buttons[3];
        return go;
    }

    // The highlight boxes over a panel's four choices (each under its own frame) on the manager that shows one at a time.
    static UpgradeButtonExceptionHandling HighlightBoxes(GameObject holder, GameObject root)
    {
        var boxes = holder.AddComponent<UpgradeButtonExceptionHandling>();
        boxes.ListButtons = Enumerable.Range(0, 4).Select(i => Framed(root, "Popup_" + i).AddComponent<UI_pop_up>()).ToList();
        return boxes;
    }

    // A thing under its own frame (the code switches images' parents on and off).
    static GameObject Framed(GameObject root, string name)
    {
        return Child(Child(root, name + "_frame"), name);
    }

    // The weapon upgrade panel: four node buttons, the final select button, the reroll button with its label.
    static GameObject WeaponUpgrader(GameObject parent)
    {
        var go = Child(parent, "Weapon_upgrader_ui");
        go.SetActive(false);
        var ui = go.AddComponent<Weapon_upgrader_ui>();
        for (int i = 0; i < 4; i++)
        {
            var slot = Child(go, "Slot" + i);
            Child(slot, "LegendVfx").SetActive(false);
            var b = Child(slot, "Node" + i);
            ui.weapon_upgrade_ui_buttons.Add(b.AddComponent<Button>());
            var node = b.AddComponent<Weapon_upgrade_button>();
            node.weapon_upgrade_ui = ui;
            node.current_popup_image = b.AddComponent<Image>();
            ui.weapon_upgrade_button_scripts.Add(node);
            // as the connector's choices: hover info, and the highlight box follows the selection
            int k = i;
            Trigger(b, EventTriggerType.PointerEnter, node.Popup_Pointer_enter_info);
            Trigger(b, EventTriggerType.PointerExit, node.Popup_origin_info);
            Trigger(b, EventTriggerType.Select, () => ui.ChangeHighlightBox(k));
        }
        var highlights = Child(go, "Highlight_boxes");
        ui.highlightManager = HighlightBoxes(highlights, highlights);
        UiPieces(ui, typeof(Icon_image_popup));
        Child(ui.reroll_btn.gameObject, "Label").AddComponent<TextMeshProUGUI>();
        ui.reroll_btn.onClick.AddListener(ui.Reroll_upload);
        ui.wait_input_time = 0.2f;
        return go;
    }

    // A panel's UI references (Unity UI and TMPro components, objects, and lists of four of them) each under its own holder.
    static void UiPieces(MonoBehaviour ui, params Type[] gamePieces)
    {
        Func<Type, bool> piece = t => t == typeof(GameObject) || t == typeof(RectTransform) || Array.IndexOf(gamePieces, t) >= 0
            || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t.Namespace != null && (t.Namespace.StartsWith("UnityEngine") || t.Namespace.StartsWith("TMPro")));
        Func<string, Type, object> make = (name, t) =>
        {
            var holder = Child(Child(ui.gameObject, name + "_parent"), name);
            if (t == typeof(GameObject)) return holder;
            if (t == typeof(RectTransform)) return holder.GetComponent<RectTransform>() ?? holder.AddComponent<RectTransform>();
            return holder.AddComponent(t);
        };
        for (var t = ui.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                var v = f.GetValue(ui);
                Type elem = f.FieldType.IsArray ? f.FieldType.GetElementType()
                    : f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) ? f.FieldType.GetGenericArguments()[0] : null;
                if (elem != null)
                {
                    if (!piece(elem) || (v is System.Collections.IList list && list.Count > 0)) continue;
                    var items = Array.CreateInstance(elem, 4);
                    for (int i = 0; i < 4; i++) items.SetValue(make(f.Name + i, elem), i);
                    f.SetValue(ui, f.FieldType.IsArray ? (object)items : Activator.CreateInstance(f.FieldType, items));
                }
                else if ((v == null || (v is UnityEngine.Object o && o == null)) && piece(f.FieldType)) f.SetValue(ui, make(f.Name, f.FieldType));
            }
    }

    // Critical: the axe, the slash, the legend chance, the chain swords, the critical attack and its legend, the fury skill.
    static void CriticalAddons(Addon_manager am, GameObject c)
    {
        var axe = Addon<Addon_critical_core_1_cocAxe>(c);
        axe.normal_damage = 30;
        axe.coc_projectile_weapon = AddonWeapon(axe.gameObject, "Coc_weapon", AddonShot<Coc_projectile>("Coc_axe", 30, g =>
        {
            var p = g.AddComponent<Coc_projectile>();
            p.spinAxe = Child(g, "Spin"); p.arriveAxe = Child(g, "Arrive");
            p.TrailObj = Child(g, "Trail"); p.axeBombSpawnPos = g.transform;
        }));
        var slash = Addon<Addon_critical_core_1_support_cocSlash>(c);
        slash.slash_damage = 50; slash.spawnParticles = new ParticleSystem[0];
        slash.slash_weapon_script = AddonWeapon(slash.gameObject, "Slash_weapon", AddonShot<TopDown_custom_projectile>("Coc_slash", 50, g =>
        {
            var p = g.AddComponent<TopDown_custom_projectile>();
            p.Speed = 150f; p.LifeTime = 0.4f;   // 6 units
        }));
        Addon<Addon_critical_core_1_legend_chance>(c);
        var chain = Addon<Addon_critical_core_2_support_chain>(c);
        chain.chain_damage = 50;
        chain.chain_weapon_script = AddonWeapon(chain.gameObject, "Chain_weapon", AddonShot<BackUp_projectile>("Chain_sword", 50, g =>
        {
            var p = g.AddComponent<BackUp_projectile>();
            p.stop_timer = 0.5f; p.Speed = 10f;
        }));
        Addon<Addon_critical_core_2_criticalAttack>(c);
        Addon<Addon_critical_core_2_legend>(c);
        am.body_bomb_weapon = AddonWeapon(am.gameObject, "Body_bomb_weapon", Blast("Body_bomb", 1, 0.2f, 2f), true).gameObject;
        var fury = Addon<Addon_critical_skill_1>(c);
        fury.consumeHealthValue = 10; fury.durationTime = 6f; fury.level_1_criticalChance_percentage = 15;
    }

    // Bolt: chain lightning and its evolution, thunder, the electric balls (dropped and orbiting), the lightning rod.
    static void BoltAddons(Addon_manager am, GameObject c)
    {
        Addon<Addon_bolt_core_1_chain_lightning>(c).bolt_level_1_damage = 40;
        var thunder = Addon<Addon_bolt_core_1_support_thunder>(c);
        thunder.Thunder_damage = 60;
        thunder.thunderPooler = Pool(thunder.gameObject, "Thunder_pool", UnityHost.Prefab("Thunder_strike", g =>
        {
            g.AddComponent<MMPoolableObject>().LifeTime = 1f;
            g.AddComponent<LightningBolt2D>();   // the bolt drawn to the struck enemy
        }));
        var evolution = Addon<Addon_bolt_core_1_legend_evolution>(c);
        evolution.chain_lightning_legend_added_damage = 20; evolution.added_thudnerTargetNum = 2;
        var orbit = Addon<Addon_bolt_core_2_support_orbit_ElectricBall>(c);
        orbit.orbit_electricBall_damage = 25; orbit.ball_max_spawn_num = 2;
        var ball = Addon<Addon_bolt_core_2_electric_ball>(c);
        ball.ball_max_drop_num = 1; ball.electric_ball_damage = 30; ball.drop_ball_tick = 5f;
        Addon<Addon_bolt_core_2_legend_rod>(c);
        am.normal_electric_ball_pooler = Pool(am.gameObject, "Electric_ball_pool", UnityHost.Prefab("Electric_ball", g =>
        {
            g.AddComponent<MMPoolableObject>();
            g.AddComponent<Electric_ball>().orb_animator = g.AddComponent<Animator>();
        }));
        am.electricBallExplosionWeapon = AddonWeapon(am.gameObject, "Electric_ball_explosion_weapon", Blast("Electric_ball_blast", 30, 0.2f), true);
    }

    // Ice: the beam, the icicles and the frost nova, the aura skill (its blizzard), the icicle call and the second legend.
    static void IceAddons(Addon_manager am, GameObject c)
    {
        Addon<Addon_ice_core_1_beam>(c).ice_beam_damage = 25;
        var w = Child(am.gameObject, "Ice_beam_weapon");
        w.SetActive(false);
        var gun = w.AddComponent<Ice_gun_weapon>();
        gun._projectileSpawnTransform = w.transform;
        gun.normal_ice_beam = Child(w, "Normal_beam"); gun.SC_ice_beam = Child(w, "SC_beam");
        am.ice_beam_weapon = gun;
        am.ice_beam_projectile_pooler = Pool(am.gameObject, "Ice_beam_pool", AddonShot<TopDown_custom_projectile>("Ice_beam_projectile", 25, g =>
        {
            var p = g.AddComponent<TopDown_custom_projectile>();
            p.Speed = 200f; p.LifeTime = 0.3f;   // 6 units
        }));
        var icicle = Addon<Addon_ice_core_1_support>(c);
        icicle.icicle_damage = 20; icicle.icicle_amounts = 3;
        var nova = Addon<Addon_ice_core_1_legend>(c);
        nova.novaDamage = 100;
        nova.NovaWeapon = Child(nova.gameObject, "Nova_weapon").AddComponent<Custom_weapon>();
        am.iceNova_pooler = Pool(am.gameObject, "Nova_pool", Blast("Ice_nova", 1, 0.2f, 3f));
        Addon<Addon_ice_core_2_skill>(c).ice_ora_damage = 20;
        am.ice_ora_weapon_model = Child(am.gameObject, "Ice_aura_model");
        am.ice_ora_weapon_model.SetActive(false);
        var aura = am.ice_ora_weapon_model.AddComponent<MMSimpleObjectPooler>();
        aura.GameObjectToPool = AddonShot<TopDown_custom_projectile>("Ice_aura", 20, g =>
        {
            g.AddComponent<TopDown_custom_projectile>().LifeTime = 0.6f; g.GetComponent<CircleCollider2D>().radius = 2f;
            g.AddComponent<ThunderBlizzard_customWeapon>();
        });
        aura.GameObjectToPool.GetComponent<TopDown_Custom_DamageOnTouch>().InvincibilityDuration = 0.6f;   // it strikes each enemy in it once
        aura.PoolSize = 3; aura.PoolCanExpand = true;
        am.thunderStormBlizzard_thunderProjectilePooler = Pool(am.gameObject, "Storm_thunders", Blast("Storm_thunder", 1, 0.3f));
        Addon<Addon_ice_core_2_support>(c);
        am.icicle_call_weapon = AddonWeapon(am.gameObject, "Icicle_call_weapon", AddonShot<TopDown_custom_projectile>("Call_icicle", 50, Flying), true);
        Addon<Addon_ice_core_2_legend>(c);
    }

    // Poison: the poison weapon, the darts, the mushrooms, the poison floor, both legends.
    static void PoisonAddons(Addon_manager am, GameObject c)
    {
        Addon<Addon_poison_core_1_poisonWeapon>(c);
        var dart = Addon<Addon_poison_core_1_support_poison_dart>(c);
        dart.shoot_count = 2; dart.shoot_dart_amounts = 4; dart.dart_damage = 15;
        Addon<Addon_poison_core_1_legend>(c);
        var mushroom = Addon<Addon_poison_core_2_mushroom>(c);
        mushroom.mushroom_damage = 35; mushroom.install_tick = 2f;
        am.mushroom_weapon = AddonWeapon(am.gameObject, "Mushroom_weapon", Mushroom("Mushroom", AddonShot<MMPoolableObject>("Mushroom_blast", 35)), true);
        var floor = Addon<Addon_poison_core_2_support_poison_floor>(c);
        floor.floor_damage = 12; floor.floor_create_tick = 5f; floor.distance_from_player = 4f; floor.floor_amounts = 1;
        floor.poison_floor_damage_zone_pooler = Pool(floor.gameObject, "Zone_pool", Blast("Poison_zone", 12, 0.2f));
        am.poison_floor_weapon = AddonWeapon(am.gameObject, "Poison_floor_weapon", UnityHost.Prefab("Poison_floor", g =>
        {
            g.AddComponent<MMPoolableObject>().LifeTime = 4f;   // gone before the next floor, which takes it from the pool again
            g.AddComponent<Damage_on_cooltime>().tick = 0.5f;
            g.AddComponent<RandomCircleCustomWeapon>().radius = 3f;   // the Bzzz duo's thunders round the floor (the duo gives it their pool)
        }), true);
        Addon<Addon_poison_core_2_legend>(c);
    }

    // Remote bombs: the sphere and cube bombs thrown on reload, the special ones thrown every few attacks, both legends.
    static void RemoteBombAddons(Addon_manager am, GameObject c)
    {
        var sphere = Addon<Addon_remoteBomb_core_1_normal_sphere>(c);
        sphere.shootPercentage = 100; sphere.normal_sphere_remoteBomb_damage = 40; sphere.reach_time = 0.3f;
        var weapon = Child(am.gameObject, "Remote_bomb_weapon");
        weapon.SetActive(false);
        var bombs = am.remote_bomb_weapon = weapon.AddComponent<Remote_bomb_weapon>();
        bombs.normal_sphere_bomb_pooler = Pool(weapon, "Sphere_pool", Bomb("Sphere_bomb", 40, false));
        var cube = Addon<Addon_remoteBomb_core_1_normal_cube>(c);
        cube.shootPercentage = 100; cube.normal_cube_remoteBomb_damage = 80; cube.reach_time = 0.3f;
        bombs.normal_cube_bomb_pooler = Pool(weapon, "Cube_pool", Bomb("Cube_bomb", 80, false));
        Addon<Addon_remoteBomb_core_1_legend>(c);
        var special = Addon<Addon_remoteBomb_core_2_special_sphere>(c);
        special.special_remote_bomb_damage = 60; special.shootCount = 3; special.special_remoteBomb_spawn_amounts = 2;
        var specialCube = Addon<Addon_remoteBomb_core_2_special_cube>(c);
        specialCube.special_remote_bomb_damage = 90; specialCube.shootCount = 3; specialCube.special_remoteBomb_spawn_amounts = 2;
        bombs.special_sphere_bomb_pooler = Pool(weapon, "Special_sphere_pool", Bomb("Special_sphere", 1, true));
        bombs.special_cube_bomb_pooler = Pool(weapon, "Special_cube_pool", Bomb("Special_cube", 1, true));
        Addon<Addon_remoteBomb_core_2_legend>(c);
    }

    // A bomb that lands, then goes off when the player's hits break it.
    static GameObject Bomb(string name, int damage, bool special)
    {
        var blast = AddonShot<MMPoolableObject>(name + "_blast", damage);
        return ThrownBomb<Custom_zelda_health>(name, g =>
        {
            var w = g.GetComponent<Custom_weapon>();
            if (special) { w.is_special_remote = true; w.special_explosion_pooler = Pool(g, "Blast_pool", blast); }
            else { w.is_normal_remote = true; w.normal_explosion_pooler = Pool(g, "Blast_pool", blast); }
        });
    }

    // A thrown bomb's body: on Breakable_obstacles, where the player's hits reach it; one hit of its health (THealth) breaks it;
    // its weapon and its parts, then the howitzer projectile that throws its model.
    static GameObject ThrownBomb<THealth>(string name, Action<GameObject> parts) where THealth : Health
    {
        return UnityHost.Prefab(name, g =>
        {
            g.layer = Layer("Breakable_obstacles");
            var body = g.AddComponent<CircleCollider2D>();
            body.radius = 0.5f; body.isTrigger = true;
            g.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            var health = g.AddComponent<THealth>();
            health.Model = Child(g, "Model");
            health.InitialHealth = 1; health.MaximumHealth = 1;
            g.AddComponent<Custom_weapon>();
            parts(g);
            var p = g.AddComponent<Custom_howitzer_projectile>();
            p.is_zelda_model = true; p.model = health.Model; p.Speed = 2;
        });
    }

    // A flying body steered by SpaceshipAI (as the drone prefabs hold it).
    static SpaceshipAI Ship(GameObject g)
    {
        var acc = g.AddComponent<Acceleration>();
        acc.maxSpeed = 10f; acc.accelerationRate = 20f; acc.brakingRate = 20f;
        var ai = g.AddComponent<SpaceshipAI>();
        ai.acceleration = acc;
        ai.transform = g.transform;
        ai.weapons = new PrirovexGames.Weapon[0];
        ai.turningEase = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));
        ai.minTurnAngle = 180f; ai.maxTurnAngle = 270f;
        ai.movingType = SpaceshipAI.MovingType.Stopped;
        return ai;
    }

    static Custom_weapon Hidden(GameObject parent, string name) { return Hidden<Custom_weapon>(parent, name); }

    static T Hidden<T>(GameObject parent, string name) where T : Component
    {
        var gun = Child(parent, name);
        gun.SetActive(false);
        return gun.AddComponent<T>();
    }

    // What the drone legend brings out on a copy drone for the main weapon in hand (the gun's copy guns are beside the ice guns):
    // the rocket launcher (two hatches, on the manager's copy rocket pool), the whirlwind's zone with the helicopter model it
    // flies as (free of its slot, on its own flight), the laser (its beam), the hammer's turret (its shoot position).
    static void CopyWeapons(CopyDrone drone)
    {
        var d = drone.gameObject;
        var launcher = Hidden<RocketLauncherCopyWeapon>(d, "Copy_rocket_launcher");
        drone.copyRocketLauncher = launcher;
        launcher.spawnTransform = new[] { PointAt(launcher.gameObject, "Left", new Vector3(0, 0.3f, 0)).transform, PointAt(launcher.gameObject, "Right", new Vector3(0, -0.3f, 0)).transform };
        launcher.shootFeedbacks = new[] { Piece<MoreMountains.Feedbacks.MMFeedbacks>(launcher.gameObject, "Left_fx"), Piece<MoreMountains.Feedbacks.MMFeedbacks>(launcher.gameObject, "Right_fx") };
        drone.copyWhirlwind = Child(d, "Copy_whirlwind");
        drone.copyWhirlwind.SetActive(false);
        Zone(drone.copyWhirlwind, 0.25f);
        drone.helicopter_model = Child(d, "Helicopter_model");
        drone.helicopter_model.SetActive(false);
        Ship(d);
        var laser = drone.laserCustomWeapon = Hidden<LaserCopyWeapon>(d, "Copy_laser");
        laser.FirePoint = Child(laser.gameObject, "FirePoint");
        laser.LaserObject = Child(laser.FirePoint, "Beam");
        laser.LaserScript = laser.LaserObject.AddComponent<Hovl_Laser>();
        laser.LaserObject.SetActive(false);
        var turret = drone.turret_copy_weapon = Hidden<Turret_copy_weapon>(d, "Copy_turret");
        turret.shoot_pos = turret.transform;
    }

    // Drones: copy drones, the elite missile drone, the mothership and its intercepters, crush drones, spider mines, the drone
    // support, the photon cannon skill, both legends (the copy guns, the battle cruiser) and the drone loop.
    static void DroneAddons(Addon_manager am, GameObject c)
    {
        var copy = Addon<Addon_drone_core_1_copyDrone>(c);
        copy.copyDrone_damage = 20; copy.copyDrone_shoot_amounts = 2;
        for (int i = 0; i < 2; i++)
        {
            var d = Child(c, "Dagger_" + i);
            d.AddComponent<BoxCollider2D>().isTrigger = true;   // hit by enemies, pushes nobody
            d.AddComponent<TopDown_custom_health>();
            var gun = Child(d, "Gun").AddComponent<Custom_weapon>();
            gun._projectileSpawnTransform = gun.transform;
            copy.Daggers.Add(d);
            var drone = d.AddComponent<CopyDrone>();
            drone.originModel = Child(d, "Origin_model");
            drone.IceModel = Child(d, "Ice_model");
            drone.IceModel.SetActive(false);
            var copyGun = Hidden<GunCopyWeapon>(d, "Copy_gun"); copyGun._projectileSpawnTransform = copyGun.transform;   // fires its share of the gun's damage
            drone.copyGuns = new Custom_weapon[] { copyGun };
            drone.ice_guns = new[] { Hidden(d, "Ice_gun") };
            drone.ice_guns[0]._projectileSpawnTransform = drone.ice_guns[0].transform;
            drone.ice_gunsParticles = new[] { Child(d, "Ice_gun_particle") };
            drone.ice_gunsParticles[0].SetActive(false);
            CopyWeapons(drone);
            copy.allCopyDrones.Add(drone);
        }
        am.copyDroneBulletPooler = Pool(am.gameObject, "Copy_drone_bullets", AddonShot<TopDown_custom_projectile>("Copy_drone_bullet", 20, Flying));
        Addon<Addon_drone_core_1_legend>(c).copyDamagePercentage = 70;
        am.copyRocketPooler = Pool(am.gameObject, "Copy_rockets", Rocket("Copy_rocket"), 0);   // grows as the copy drones fire
        am.copyGunBulletPooler = Pool(am.gameObject, "Copy_gun_bullets", AddonShot<TopDown_custom_projectile>("Copy_gun_bullet", 0, Flying), 0);

        var elite = Addon<Addon_drone_core_1_support_eliteDrone>(c);
        elite.elite_homingMissile_damage = 10;
        var body = Child(elite.gameObject, "Elite_drone");
        body.SetActive(false);
        Ship(body);
        body.AddComponent<MissileLaunchScript>();
        body.AddComponent<MMSimpleObjectPooler>().GameObjectToPool = AddonShot<EliteDrone_HomingMissile>("Elite_missile", 1, g =>
        {
            g.AddComponent<MMPoolableObject>();
            var bomb = Child(g, "Barrage_bomb"); bomb.SetActive(false);
            g.AddComponent<EliteDrone_HomingMissile>().barrageBomb = bomb;
        });
        var eliteDrone = body.AddComponent<EliteDrone>();
        eliteDrone.missileSpawnParticle = Child(body, "Missile_spawn").AddComponent<ParticleSystem>();
        eliteDrone.chainLine = Child(body, "Chain").AddComponent<LineRenderer>();
        eliteDrone.chainLine.enabled = false;
        eliteDrone.chainHitLayer = LayerMask.GetMask("Enemies");
        eliteDrone.ChainDuo = Child(body, "Chain_duo");
        elite.eliteDrone = body;
        elite.EliteNormalWeapon = Child(body, "Normal_weapon").AddComponent<Custom_weapon>();

        var mother = Addon<Addon_drone_core_2_motherShip>(c);
        mother.motherShipPooler = Pool(mother.gameObject, "Mothership_pool", UnityHost.Prefab("Mothership", g =>
        {
            g.AddComponent<MMPoolableObject>();
            g.AddComponent<CircleCollider2D>().isTrigger = true;
            Ship(g);
            g.AddComponent<TopDown_custom_health>().Model = Child(g, "Model");
            g.AddComponent<TopDown_Custom_DamageOnTouch>().enabled = false;
            var m = g.AddComponent<MotherShipDrone>();
            m.originModel = Child(g, "Origin"); m.crushModel = Child(g, "Crush");
            var launcher = Child(g, "Launcher").AddComponent<Custom_weapon>();
            launcher._projectileSpawnTransform = launcher.transform;
        }));
        mother.intercepterPooler = Pool(mother.gameObject, "Intercepter_pool", AddonShot<IntercepterDrone>("Intercepter", 1, g =>
        {
            g.AddComponent<MMPoolableObject>().LifeTime = 30f;   // it flies back by its own back-up time (15-20 s)
            Ship(g);
            var i = g.AddComponent<IntercepterDrone>();
            i.originModel = Child(g, "Origin"); i.poisonModel = Child(g, "Poison");
            i.shoot_laser_detecting_distance = 8f; i.detecting_layer = LayerMask.GetMask("Enemies");
            for (int k = 0; k < 2; k++) { i.laser_poses.Add(Child(g, "Laser_pos" + k).transform); i.laser_particles.Add(Child(g, "Laser_fx" + k).AddComponent<ParticleSystem>()); }
            i.scarabWeapon = Child(g, "Scarab_launcher").AddComponent<Custom_weapon>();
            i.poisonFloor = Child(g, "Poison_floor_launcher").AddComponent<Custom_weapon>();
        }));
        mother.intercepterLaserPooler = Pool(mother.gameObject, "Laser_pool", UnityHost.Prefab("Intercepter_laser", g => { g.AddComponent<MMPoolableObject>(); g.AddComponent<LineRenderer>(); }));
        mother.intercepter_attacker = Child(mother.gameObject, "Intercepter_attacker");
        mother.spawn_amounts = 2;
        // the drone pools grow when the drones are first sent (their OnEnable reaches the player)
        mother.motherShipPooler.PoolSize = 0; mother.intercepterPooler.PoolSize = 0;
        am.interCepterScarabExplosionPooler = Pool(am.gameObject, "Scarab_blast_pool", AddonShot<MMPoolableObject>("Scarab_blast", 1));
        am.interCepterSmallPoisonFloorPooler = Pool(am.gameObject, "Small_poison_floor_pool", AddonShot<MMPoolableObject>("Small_poison_floor", 1));

        // crush drones: a drone's touch damage hit ends it (its crash), and its death feedback's event calls CrushEvent: from level 3
        // the small drones fan out from there (the addon's small drone weapon, on the manager's pool, which grows as they are sent)
        var crush = Addon<Addon_drone_core_2_support_crushDrone>(c);
        crush.crushDrone_damage = 50;
        crush.crushDrone_weapon = AddonWeapon(crush.gameObject, "Crush_weapon", AddonShot<CrushDrone>("Crush_drone", 1, g =>
        {
            g.AddComponent<MMPoolableObject>();
            Ship(g);
            var health = g.AddComponent<TopDown_custom_health>(); health.MaximumHealth = 1; health.InitialHealth = 1;
            g.AddComponent<TopDown_Custom_DamageOnTouch>().DamageTakenDamageable = 1;
            Child(g, "Feedbacks");
            DeathFeedback(g, "Crush_event", g.AddComponent<CrushDrone>(), "CrushEvent");
        }), true);
        crush.crushDrone_weapon.Custom_weapon_ObjectPooler.PoolSize = 0;
        crush.crushDrone_weapon._projectileSpawnTransform = crush.crushDrone_weapon.transform;
        crush.crushSmallDroneWeapon = Hidden(crush.gameObject, "Small_drone_weapon");
        crush.crushSmallDroneWeapon.Spread = new Vector3(0, 0, 120);
        am.smallCrushDronePooler = Pool(am.gameObject, "Small_crush_drones", AddonShot<TopDown_custom_projectile>("Small_crush_drone", 40, Flying), 0);

        var legend = Addon<Addon_drone_core_2_legend>(c);
        var ship = Child(legend.gameObject, "Battle_cruiser");
        ship.SetActive(false);
        var barrage = ship.AddComponent<Custom_weapon>();
        barrage.Custom_weapon_ObjectPooler = Pool(ship, "Barrage_pool", UnityHost.Prefab("Barrage_bomb", g =>
        {
            g.AddComponent<Custom_weapon>();
            var p = g.AddComponent<Custom_poolable_object>();
            p.is_timeBomb = true; p.LifeTime = 0.3f;
            g.AddComponent<BattleBarrageProjectile>();
        }));
        ship.AddComponent<BattleCruiser>().barragePoses = new[] { Child(ship, "Left_hatch").transform, Child(ship, "Right_hatch").transform };
        ship.transform.position = new Vector3(-30, 25, 0);
        legend.battleCruiser = ship;
        am.battleBarrageExplosionPooler = Pool(am.gameObject, "Barrage_blast_pool", Blast("Barrage_blast", 1, 0.2f, 2f));
        Addon<Addon_drone_loop>(c);

        // spider mines: dropped on each dash, they blow up when their fuse ends
        var mines = Addon<Addon_drone_dash_1>(c);
        mines.mineDamage = 50;
        mines.drone_mine_pool = Pool(mines.gameObject, "Mine_pool", UnityHost.Prefab("Spider_mine", g =>
        {
            g.AddComponent<SpiderMineExplosionWeapon>();
            g.AddComponent<CustomHitableBomb_poolableScript>().LifeTime = 0.5f;
        }));
        am.mineWeapon = Child(am.gameObject, "Mine_weapon").AddComponent<Custom_weapon>();
        am.mineWeapon.gameObject.SetActive(false);
        am.mineExplosionPooler = Pool(am.gameObject, "Mine_blast_pool", Blast("Mine_blast", 1, 0.2f, 2f));

        Addon<Addon_drone_Support_1>(c).droneDamageUpPercentage = 15;

        // photon cannon skill: the skill sets down a cannon that shoots the nearest enemy
        Addon<Addon_drone_skill_1>(c).photonCannonDamage = 100;
        am.photonCannonWeapon = AddonWeapon(am.gameObject, "Photon_cannon_weapon", UnityHost.Prefab("Photon_cannon", g =>
        {
            g.AddComponent<CircleCollider2D>().isTrigger = true;
            g.AddComponent<Custom_poolable_object>().LifeTime = 10f;
            var cannon = Child(g, "Cannon").AddComponent<PhotonCannon>();
            cannon.spawnPos = cannon.transform;
        }));
        am.photonProjectilePooler = Pool(am.gameObject, "Photon_bullets", AddonShot<TopDown_custom_projectile>("Photon_bullet", 1, g => g.AddComponent<TopDown_custom_projectile>().Speed = 200f));
    }

    static T Duo<T>(GameObject collector, string id, Addon_type a, Addon_type b) where T : Addon_base
    {
        var duo = collector.transform.Find("Duo_collector").gameObject.AddComponent<T>();
        duo.addon_id = id; duo.is_duo_addon = true; duo.addon_type = a; duo.addon_2_type = b;
        return duo;
    }

    // A duo's remote bomb: thrown and landing as the others, broken by the player's hits (its hitable health), it goes off through
    // the explosion pool its model script (T) gives its weapon.
    static GameObject DuoBomb<T>(string name, Action<GameObject> parts = null) where T : Component
    {
        return ThrownBomb<CustomHitableBomb_health>(name, g => { g.AddComponent<T>(); parts?.Invoke(g); });
    }

    // The duos (two elements' addons combined), all on Duo_collector, with the weapons and pools they switch the addons to.
    static void DuoAddons(Addon_manager am, GameObject c)
    {
        Duo<Addon_Duo_Elemental_BloodThunder>(c, "ADU_016", Addon_type.Critical, Addon_type.Bolt);
        am.bloodThunderWeapon = AddonWeapon(am.gameObject, "Blood_thunder_weapon", AddonShot<MMPoolableObject>("Blood_thunder", 50, g => g.AddComponent<MMPoolableObject>()), true);
        Duo<Addon_Duo_Elemental_BombBall>(c, "ADU_026", Addon_type.Bolt, Addon_type.RemoteBomb);
        am.bombBallPooler = Pool(am.gameObject, "Bomb_balls", DuoBomb<BombBall_model>("Bomb_ball"));
        am.bombBallExplosionPooler = Pool(am.gameObject, "Bomb_ball_blasts", AddonShot<BombBall_explosion>("Bomb_ball_blast", 1, g =>
        {
            g.AddComponent<MMPoolableObject>().LifeTime = 0.6f;   // its lightning lasts 0.53 s
            g.AddComponent<BombBall_explosion>().target_layer = LayerMask.GetMask("Enemies");
        }));
        Duo<Addon_Duo_Elemental_AxeBomb>(c, "ADU_036", Addon_type.Critical, Addon_type.RemoteBomb);
        Duo<Addon_Duo_Elemental_ElectricPosionDart>(c, "ADU_046", Addon_type.Bolt, Addon_type.Poison);
        am.electricDartPooler = Pool(am.gameObject, "Electric_darts", AddonShot<TopDown_custom_projectile>("Electric_dart", 15, Flying));
        Duo<Addon_Duo_Elemental_FatalWound>(c, "ADU_056", Addon_type.Critical, Addon_type.Poison);
        Duo<Addon_Duo_Elemental_PoisonOfRuin>(c, "ADU_066", Addon_type.Poison, Addon_type.RemoteBomb);
        Duo<Addon_Duo_physical_Frozen>(c, "ADU_076", Addon_type.Ice, Addon_type.RemoteBomb);
        am.frozenBombModelPooler = Pool(am.gameObject, "Frozen_bombs", DuoBomb<FrozenBombModel>("Frozen_bomb", g => g.GetComponent<FrozenBombModel>().models = new[] { Child(g, "Ice_cube") }));
        // its explosion: a blast (each enemy struck once) that sends out a ring of flakes (from the flake pool) for the Frozen duo's flake damage
        am.frozenBombExplosionPooler = Pool(am.gameObject, "Frozen_bomb_blasts", AddonShot<FrozenBombExplosion>("Frozen_bomb_blast", 1, g =>
        {
            g.AddComponent<MMPoolableObject>().LifeTime = 0.5f; g.GetComponent<CircleCollider2D>().radius = 2f;
            g.AddComponent<Custom_weapon>(); g.AddComponent<FrostFlakesWeapon>().flakeDamage = 40;
        }));
        am.frozenBombExplosionPooler.GameObjectToPool.GetComponent<TopDown_Custom_DamageOnTouch>().InvincibilityDuration = 0.5f;
        am.flakeProjectilePooler = Pool(am.gameObject, "Flakes", AddonShot<TopDown_custom_projectile>("Flake", 30, Flying));
        Duo<Addon_Duo_Physical_FrostDrone>(c, "ADU_086", Addon_type.Ice, Addon_type.Drone);
        am.droneIceBeamProjectilePooler = Pool(am.gameObject, "Drone_ice_beams", AddonShot<TopDown_custom_projectile>("Drone_ice_beam", 1, Flying));
        Duo<Addon_Duo_physical_BarrageOfHero>(c, "ADU_096", Addon_type.RemoteBomb, Addon_type.Drone);
        var shatter = Duo<Addon_Duo_physical_Shatter>(c, "ADU_106", Addon_type.Critical, Addon_type.Ice);
        shatter.shatter_Weapon = Hidden(shatter.gameObject, "Shatter_weapon");
        am.flakeShootingWeaponPooler = Pool(am.gameObject, "Flake_shooters", UnityHost.Prefab("Flake_shooter", g =>
        {
            g.AddComponent<MMPoolableObject>().LifeTime = 0.5f;
            g.AddComponent<Custom_weapon>(); g.AddComponent<FrostFlakesWeapon>();   // it shoots its ring of flakes (from the flake pool) as it comes out
        }));
        Duo<Addon_Duo_Physical_Whipping>(c, "ADU_116", Addon_type.Critical, Addon_type.Drone);
        am.axeHitParticlePooler = Pool(am.gameObject, "Axe_hit_particle", UnityHost.Prefab("Axe_hit_particle", g => g.AddComponent<MMPoolableObject>().LifeTime = 0.5f));   // a particle, no hit
        var antiGod = Duo<Addon_Duo_Physical_AntiGodBomb>(c, "ADU_126", Addon_type.Critical, Addon_type.RemoteBomb);
        antiGod.AntiGodBombWeapon = AddonWeapon(antiGod.gameObject, "Anti_god_bomb_weapon", DuoBomb<AntiGodBomb>("Anti_god_bomb"), true);
        am.antiGodBombExplosionPooler = Pool(am.gameObject, "Anti_god_bomb_blasts", Blast("Anti_god_bomb_blast", 1, 0.2f, 2f));
        Duo<Addon_Duo_Call_BzzzBubbleBubble>(c, "ADU_136", Addon_type.Poison, Addon_type.Bolt);
        am.electricPoisonFloorPooler = Pool(am.gameObject, "Electric_poison_thunders", Blast("Electric_poison_thunder", 1, 0.2f, 1f));
        Duo<Addon_Duo_Call_ThunderBlizzard>(c, "ADU_146", Addon_type.Ice, Addon_type.Bolt);
        Duo<Addon_Duo_Call_FrozenMushroom>(c, "ADU_156", Addon_type.Poison, Addon_type.Ice);
        // the ice mushroom: a mushroom whose breaking also lets out an ice blast (its weapon's hitable explosion)
        var iceBlasts = am.iceMushroomExplosionPooler = Pool(am.gameObject, "Ice_mushroom_blasts", Blast("Ice_mushroom_blast", 1, 0.2f, 2f));
        am.iceMushRoomModelPooler = Pool(am.gameObject, "Ice_mushrooms", Mushroom("Ice_mushroom", AddonShot<MMPoolableObject>("Ice_mushroom_poison_blast", 35), g =>
        {
            var w = g.GetComponent<Custom_weapon>(); w.custom_hitable_explosion_pooler = iceBlasts; w.customHitableExplosionDamage = 20;
            g.GetComponent<Custom_weapon_health>().is_iceMushroom = true;
        }));
        // the maverick drone: active in the scene (the duo finds its gun with GetComponentInChildren, which skips inactive objects)
        var maverick = Duo<Addon_Duo_Call_Maverick>(c, "ADU_166", Addon_type.Bolt, Addon_type.Drone);
        var drone = maverick.maverick = Child(maverick.gameObject, "Maverick");
        Ship(drone);
        drone.AddComponent<Maverick>();
        Child(drone, "Gun").AddComponent<Custom_weapon>();
        maverick.normalShotSpawnPos = drone.transform;
        maverick.thunderShootSearchingPoses = new[] { drone.transform };
        maverick.thunderShootSpawnPoses = new[] { drone.transform };
        maverick.thunderShootChargingParticle = new[] { Child(drone, "Charging") };
        maverick.shootParticles = new[] { Child(drone, "Shot") };
        maverick.thunderLayerMask = LayerMask.GetMask("Enemies");
        am.eliteDroneNormalBulletPooler = Pool(am.gameObject, "Maverick_bullets", AddonShot<TopDown_custom_projectile>("Maverick_bullet", 20, Flying));
        Duo<Addon_Duo_Call_FrozenHeart>(c, "ADU_176", Addon_type.Ice, Addon_type.Drone);
        Duo<Addon_Duo_Call_PoisonInterCepter>(c, "ADU_186", Addon_type.Poison, Addon_type.Drone);
    }

    // The addon pieces of the player prefab: the instigators its addons' hits come from, the copy drones' slots, where the
    // battle cruiser comes in and leaves, the icicle and poison-dart weapons, the basic skill.
    static void AddonPlayerParts(GameObject g)
    {
        var player = g.GetComponent<TopDown_custom_myCharacter>();
        player.Chain_lightning_attacker = Attacker(g, "Chain_lightning_attacker", "Special_attacker");
        player.thunder_bolt_attacker = Attacker(g, "Thunder_bolt_attacker", "Special_attacker");
        player.static_attacker = Attacker(g, "Static_attacker", "Special_attacker");
        player.critical_skill_attacker = Attacker(g, "Critical_skill_attacker", "Special_attacker");
        player.droneParent = Child(g, "Drone_parent");
        player.droneParent.SetActive(false);
        for (int i = 0; i < 2; i++)
        {
            var slot = Child(player.droneParent, "Dagger_slot_" + i);
            slot.transform.localPosition = new Vector3(2, 2 * i, 0);
            player.daggersSpawnPos.Add(slot);
        }
        player.battleSpawnPos = Child(g, "Battle_spawn").transform;
        player.battleSpawnPos.localPosition = new Vector3(-30, 25, 0);
        player.battleEndPos = Child(g, "Battle_end").transform;
        player.battleEndPos.localPosition = new Vector3(-14, 25, 0);
        // the icicle and poison-dart weapons (the Addon_manager's) ride on the player: their addons only reparent them to it
        var am = Addon_manager.instance;
        am.icicle_physical_weapon = AddonWeapon(g, "Icicle_weapon", AddonShot<TopDown_custom_projectile>("Icicle", 20, Flying), true);
        am.icicle_physical_weapon._projectileSpawnTransform = am.icicle_physical_weapon.transform;
        am.poison_dart_weapon = AddonWeapon(g, "Poison_dart_weapon", AddonShot<TopDown_custom_projectile>("Poison_dart", 15, Flying), true);
        var model = Child(g, "Basic_skill_model");
        model.AddComponent<MMSimpleObjectPooler>().GameObjectToPool = AddonShot<TopDown_custom_projectile>("Basic_skill_bolt", 40, Flying);
        var basic = g.AddComponent<Basic_skill_ability>();
        basic.custom_weapon_model = model;
        basic.skill_code = "ABA_007";
        player.basicSpellAbility = basic;
    }
}
