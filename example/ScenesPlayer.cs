// The player and the main weapons' prefabs.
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
        g.AddComponent<CharacterPause>();
        var hw = g.AddComponent<Custom_handle_weapon>();
        hw.WeaponAttachment = attach.transform; hw.ContinuousPress = true;
        var ch = g.AddComponent<Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter>();
        ch.CharacterType = Character.CharacterTypes.Player; ch.PlayerID = "Player1";
        return g;
    }


    // The main weapons' prefabs the Addon_manager equips (Addon_manager.weapon_*).
    static void Weapons(Addon_manager am)
    {
        am.weapon_gun = GunPrefab().GetComponent<Weapon>();
    }
}
