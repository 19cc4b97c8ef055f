using System;
using System.Collections.Generic;
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;

// The addon tests' hands on the example's Parasol run: its Addon_manager (every addon under its collector), the addon
// connector, the player, the run manager; opening the connector as a level-up's addon reward does, and choosing on it.
public static class AddonSupport
{
    public static Addon_manager Addons { get { return Addon_manager.instance; } }
    public static Addon_connector_ui Connector { get { return Addons.addon_connector_ui.GetComponent<Addon_connector_ui>(); } }
    public static TopDown_custom_myCharacter Player { get { return TopDown_custom_myCharacter.instance; } }
    public static Infinity_mode_game_manager Run { get { return Infinity_mode_game_manager.instance; } }

    // The run entered from the title (TestWorld.Run: no waves unless asked), once the player stands in it with the gun in hand,
    // at the map's centre, aiming to the right.
    public static TopDown_custom_myCharacter World(Infinity_mode_game_manager run = null)
    {
        run = run ?? TestWorld.Run();
        // Waits up to ten seconds for the upgrade setup, a weapon in hand and a Normal condition;
        // after that it goes on anyway.
        UnityHost.RunUntil(() => run.is_set_upgrade && Player.character_handle_weapon_script.CurrentWeapon != null
            && Player.ConditionState.CurrentState == CharacterStates.CharacterConditions.Normal, 10f);
        Player.GetComponent<TopDownController>().MovePosition(Vector3.zero);   // the cases place their enemies round the map's centre
        UnityHost.SetMousePosition(Camera.main.WorldToScreenPoint(new Vector3(5, 0, 0)));   // aiming to the right
        UnityHost.Step(2);
        return Player;
    }

    public static void Press(string button)
    {
        // Held for one frame, then released for one frame, so input reads a single press.
        UnityHost.SetButton("Player1_" + button, true);
        UnityHost.Step(1);
        UnityHost.SetButton("Player1_" + button, false);
        UnityHost.Step(1);
    }

    // The player clicks a choice on the connector, then the select button; the game unfreezes.
    public static void Choose(string id)
    {
        Pick(id);
        if (id.EndsWith("7")) Connector.change_accept_button.onClick.Invoke();  // a skill addon asks to confirm the swap
        // Waits up to two seconds for the game to unfreeze.
        UnityHost.RunUntil(() => !GameManager.Instance.Paused, 2f);   // the game unfreezes after the choice
    }

    // The clicks on a choice and on the select button.
    public static void Pick(string id)
    {
        int i = Connector.addon_button_scripts.FindIndex(b => b.current_addon_id == id);
        if (i < 0) throw new InvalidOperationException(id + " not offered: " + string.Join(",", Offered()));
        // Selecting before clicking makes the connector show this choice's info, as a player's
        // hover would.
        Connector.addon_ui_buttons[i].Select();
        Connector.addon_ui_buttons[i].onClick.Invoke();
        Connector.final_selsect_button.onClick.Invoke();
    }

    public static List<string> Offered()
    {
        return Connector.addon_button_scripts.ConvertAll(b => b.current_addon_id);
    }

    // The connector opened for an element (as the reward button's Reward_addon opens it), then the choice taken.
    public static void Take(Addon_type type, string id)
    {
        Offer(type, id);
        Choose(id);
    }

    // The connector opened for an element until it offers the addon.
    public static void Offer(Addon_type type, string id)
    {
        Open(type);
        // Up to 50 redraws. If the addon never comes up, this returns anyway and Pick throws with
        // the offer.
        for (int i = 0; i < 50 && !Offered().Contains(id); i++) { Connector.gameObject.SetActive(false); Open(type); }
    }

    public static void Open(Addon_type type)
    {
        // The first reward of the first reward button, cast to Reward_addon; the cast throws if it
        // is any other reward.
        var reward = (Reward_addon)Run.reward_button[0].GetComponent<Reward_select_button>().rewards[0];
        reward.addon_item_type = type;
        reward.Select_reward(Player.gameObject);
        UnityHost.Step(2);
        // the hacker's dialogue (first meeting of an element in a run, duo and legend offers): the player reads it through
        if (PixelCrushers.DialogueSystem.DialogueManager.isConversationActive) PixelCrushers.DialogueSystem.DialogueManager.StopConversation();
        UnityHost.Step(2);
    }

    // The legend draw (legend weight raised) until the element comes up, then the connector opened for it.
    public static void OpenLegend(Addon_type type)
    {
        CombatFomulas.Add_LegendUpgrade_popUpWeight(100f);
        // Has no bound: it spins forever if the element can never be drawn.
        while (Addons.Select_addon_type() != type) { }
        Open(type);
    }

    // The element's list of addons the connector can offer now.
    public static List<string> Available(Addon_type type)
    {
        switch (type)
        {
            case Addon_type.Critical: return Addons.addon_critical_available_id_list;
            case Addon_type.Bolt: return Addons.addon_bolt_available_id_list;
            case Addon_type.Ice: return Addons.addon_ice_available_id_list;
            case Addon_type.Poison: return Addons.addon_poison_available_id_list;
            case Addon_type.RemoteBomb: return Addons.addon_remoteBomb_available_id_list;
            // Any other element falls to the drone list.
            default: return Addons.addon_drone_available_id_list;
        }
    }

    public static void NoErrors()
    {
        if (UnityHost.Exceptions.Count > 0) throw new Exception(Errors());
    }

    public static string Errors()
    {
        return string.Join("\n", UnityHost.Exceptions.ConvertAll(e => e.ToString()));
    }

    // A shot (by name) just out of its source flies on into an enemy placed a few units off in its way: its hit's damage.
    public static int Struck(string shot, Func<Vector3> source, Action fire = null)
    {
        fire?.Invoke();
        MoreMountains.TopDownEngine.Projectile p = null;
        // Waits up to 300 frames for the shot. If none shows, p stays null and the next line
        // throws.
        for (int i = 0; i < 300 && p == null; i++)
        {
            UnityHost.Step(1);
            p = UnityEngine.Object.FindObjectsOfType<MoreMountains.TopDownEngine.Projectile>().FirstOrDefault(x => x.name.StartsWith(shot) && Vector3.Distance(x.transform.position, source()) < 1f);
        }
        // Placed three units ahead of the shot, along its direction.
        var foe = AddonSupport.Foe(p.transform.position + p.Direction * 3);
        int dealt = 0;
        foe.OnHit += () =>
        {
            foreach (var t in UnityEngine.Object.FindObjectsOfType<TopDown_Custom_DamageOnTouch>())
                if (dealt == 0 && t.name.StartsWith(shot) && t.current_bullet_hitted_target == foe.gameObject) dealt = foe.LastDamage;
        };
        UnityHost.Run(0.4f);
        return dealt;
    }

    // One of the map's enemies placed at a spot for the case, standing still and harmless (its brain, controller and touch off), with the given health.
    public static TopDown_custom_health Foe(Vector3 position, int hp = 100000)
    {
        // Takes the first asset named Normal_slime under the Parasol label; First throws if there
        // is none.
        var prefab = System.Linq.Enumerable.First(UnityEngine.AddressableAssets.Addressables.LoadAssetsAsync<GameObject>("Parasol", null).Result, g => g.name == "Normal_slime");
        var enemy = UnityEngine.Object.Instantiate(prefab, position, Quaternion.identity);
        enemy.GetComponent<MoreMountains.Tools.AIBrain>().enabled = false;
        enemy.GetComponent<TopDownController>().enabled = false;   // nor pushed back by hits
        enemy.GetComponent<TopDown_Custom_DamageOnTouch>().enabled = false;   // nor hurting the player it touches
        var health = enemy.GetComponent<TopDown_custom_health>();
        // Maximum, initial and current health all set, so the enemy starts full at hp.
        health.MaximumHealth = hp; health.InitialHealth = hp; health.SetHealth(hp);
        var info = enemy.GetComponent<Dorsatra.Roguelike.Enemy_info>();
        info.Set_info(C_Enemy_DT.GetEntity(prefab.name));   // as the map's enemy pools set it
        // Listed among the run's active enemies.
        Run.active_enemies.Add(info);
        return health;
    }
}
