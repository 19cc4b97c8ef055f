using System.Linq;
using Dorsatra.Roguelike;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class BossMoreHildTests
{
    // A laser spear (Hild_laser_spear with its beam, model, animator and muzzle particle) on the player's layer mask.
    static Hild_laser_spear Laser(GameObject go)
    {
        var l = go.AddComponent<Hild_laser_spear>();
        l.model = FlowWorld.Child(go, "Model");
        l.line = FlowWorld.Ui<LineRenderer>(go, "Beam");
        l.anim = go.AddComponent<Animator>();
        l.shoot_particle = FlowWorld.Child(go, "Shoot_particle"); l.shoot_particle.SetActive(false);
        l.laser_target_layer = LayerMask.GetMask("Player");
        l.laser_damage = 30; l.show_delay = 0.2f; l.before_delay = 0.3f; l.laser_life_time = 0.5f; l.after_delay = 0.2f; l.laser_length = 80f;
        return l;
    }

    static GameObject LaserAt(GameObject parent, string name, Vector3 at, Vector3 up)
    {
        var g = FlowWorld.Child(parent, name); g.transform.position = at; g.transform.up = up; Laser(g); return g;
    }

    internal static Hild_script Hild(out GameObject boss)
    {
        if (GameObject.Find("Map_center") == null) new GameObject("Map_center");
        var gpm = new GameObject("GlobalPoolManager").AddComponent<GlobalPoolManager>();
        FlowWorld.Pool(gpm.gameObject, "Warning_carpet_pool", UnityHost.Prefab("Warning_carpet"), 2);
        Hild_script hild = null;
        boss = BossWorld.Boss("Hild", 3000, new Vector3(6, 0), go =>
        {
            hild = go.AddComponent<Hild_script>();
            hild.anim = go.transform.Find("Model").GetComponent<Animator>();
            hild.shadow = FlowWorld.Child(go, "Shadow");
            hild.warning = go.transform.Find("Model").gameObject.AddComponent<Warning_outline>();
            hild.spear_shooter_prefab = UnityHost.Prefab("Spear_shooter");
            // Ultimate: four field lasers (two across, two down) and two last lasers, on roots the boss leaves at the map centre.
            var ult = FlowWorld.Child(FlowWorld.Child(go, "Ultimate_root"), "Ultimate");
            hild.ultimate_lasers = new[] { LaserAt(ult, "H0", new Vector3(-40, 0), Vector3.right), LaserAt(ult, "H1", new Vector3(40, 1), Vector3.left),
                LaserAt(ult, "V0", new Vector3(0, -40), Vector3.up), LaserAt(ult, "V1", new Vector3(1, 40), Vector3.down) };
            var last = FlowWorld.Child(FlowWorld.Child(go, "Last_root"), "Last");
            hild.ultimate_last_lasers = new[] { LaserAt(last, "Vertical", new Vector3(0, -40), Vector3.up), LaserAt(last, "Horizontal", new Vector3(-40, 0), Vector3.right) };
            var wave = FlowWorld.Ui<LineRenderer>(go, "Wave"); wave.gameObject.AddComponent<EdgeCollider2D>().isTrigger = true;
            var wave2 = FlowWorld.Ui<LineRenderer>(go, "Wave2"); wave2.gameObject.AddComponent<EdgeCollider2D>().isTrigger = true;
            hild.shock_wave_lines = new[] { wave, wave2 };
            hild.damage_layer = LayerMask.GetMask("Player");
            hild.laser_spear_pool = FlowWorld.Pool(go, "Laser_spear_pool", UnityHost.Prefab("Laser_spear", g => Laser(g)), 4);
            hild.flying_spear_pool = FlowWorld.Pool(go, "Flying_spear_pool", UnityHost.Prefab("Flying_spear"), 2);
            hild.laser_set_start_dist = 20f; hild.laser_set_end_dist = 15f; hild.laser_spear_set_time = 0.3f; hild.laser_spear_life_time = 1.5f;
            hild.rampage_count = 3; hild.rampage_shoot_interval = 0.3f;
            hild.laser_spear_angle = 90f; hild.loop_count = 1; hild.laser_set_interval = 0.1f;
            hild.shock_wave_segments = 36; hild.shock_wave_start_radius = 2f; hild.shock_wave_end_radius = 12f; hild.shock_wave_time = 1f;
            hild.shock_wave_count = 2; hild.shock_wave_interval = 0.5f; hild.shock_wave_disappear_time = 0.3f;
            hild.ultimate_laser_expand_time = 0.5f; hild.ultimate_last_laser_time = 0.5f;
            go.AddComponent<Orientation_for_spark_bosses>();
            go.GetComponent<TopDown_custom_health>().is_boss_health = true;
        });
        return hild;
    }

    [Fact]
    public void Hild_lasers_ring_the_field_and_rampage_at_the_player_her_shock_waves_spread_and_her_ultimate_burns_the_field_from_the_air()
    {
        var run = BossWorld.Run();
        var player = run.player;
        var hild = Hild(out var boss);
        BossWorld.Enter(run.manager, boss);
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        player.transform.position = new Vector3(0, 0);
        UnityHost.Step(2);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        var health = player.GetComponent<Health>();

        // Wa-sans: one laser spear per 90° set on the ring, slid in to the end distance, each aimed at the centre.
        var hp = health.CurrentHealth;
        hild.Hild_wa_sans();
        UnityHost.Run(0.75f);
        var ring = hild.laser_spear_pool.PooledGameObjects.Where(g => g.activeSelf).ToList();
        Assert.Equal(4, ring.Count);
        Assert.All(ring, g =>
        {
            Assert.InRange(g.transform.position.magnitude, 14.9f, 15.6f);
            Assert.True(Vector3.Dot(g.transform.up, -g.transform.position.normalized) > 0.99f);
        });
        Assert.True(hild.anim.__IsTriggerSet("Wa_sans_end"));
        UnityHost.Run(0.4f);                                                     // the beams fire through the centre (one hit: then she is invulnerable)
        Assert.Equal(hp - 30, health.CurrentHealth);
        UnityHost.Run(1.2f);
        Assert.Equal(0, BossWorld.Active(hild.laser_spear_pool));               // each spear goes after its life time

        // Laser rampage: after a second, spears appear on the field's edge one per interval, aimed at the player.
        UnityHost.Run(1f);
        player.transform.position = new Vector3(3, -2);
        hild.Laser_spear_rampage();
        UnityHost.Run(1.65f);
        var spears = hild.laser_spear_pool.PooledGameObjects.Where(g => g.activeSelf).ToList();
        Assert.Equal(3, spears.Count);
        Assert.All(spears, g => Assert.True(Vector3.Dot(g.transform.up, (player.transform.position - g.transform.position).normalized) > 0.99f));
        UnityHost.Run(2f);

        // Shock waves: two rings spread out from her, drawn as a circle with its edge collider, then fade away.
        hild.Shock_wave();
        UnityHost.Run(0.5f);
        var line = hild.shock_wave_lines[0];
        Assert.Equal(37, line.positionCount);
        var edge = line.GetComponent<EdgeCollider2D>();
        float r = edge.points[0].magnitude;
        Assert.InRange(r, 5f, 9f);
        Assert.All(edge.points, p => Assert.Equal(r, p.magnitude, 3));
        Assert.Equal(37, hild.shock_wave_lines[1].positionCount);              // the second one went out 0.5 s later
        Assert.True(hild.shock_wave_lines[1].GetComponent<EdgeCollider2D>().points[0].magnitude < r);
        UnityHost.Run(1.5f);
        Assert.Equal(0, line.positionCount);
        Assert.Equal(0, hild.shock_wave_lines[1].positionCount);

        // Ultimate: immune, she flies to the map centre and up; the field lasers cross it, the last laser ends it.
        UnityHost.Run(1.1f);
        hild.Ultimate_attck_ready();
        Assert.True(boss.GetComponent<Health>().ImmuneToDamage);
        UnityHost.Run(1.6f);
        Assert.Equal(5f, boss.transform.position.y, 1);
        Assert.Null(hild.shadow.transform.parent);
        player.transform.position = new Vector3(0.5f, 0.5f);
        health.SetHealth(100); hp = health.CurrentHealth;
        hild.Ultimate_attack();
        UnityHost.Run(0.3f);
        Assert.Equal(2, hild.ultimate_lasers.Count(l => l.GetComponent<Animator>().__IsTriggerSet("Laser_on")));
        Assert.True(health.CurrentHealth < hp, "the field lasers burn the player at the centre");
        UnityHost.Run(1.3f);
        Assert.Equal(4, hild.ultimate_lasers.Count(l => l.GetComponent<Animator>().__IsTriggerSet("Laser_on")));
        Assert.Equal(1, hild.ultimate_last_lasers.Count(l => l.GetComponent<Hild_laser_spear>().shoot_particle.activeSelf));
        UnityHost.Run(1.3f);
        Assert.True(hild.anim.__IsTriggerSet("Ultimate_attack_end"));
        hild.Ultimate_attck_end();
        Assert.False(boss.GetComponent<Health>().ImmuneToDamage);
        UnityHost.Run(1.1f);
        Assert.Equal(0f, boss.transform.position.y, 1);
        Assert.Same(boss.transform.Find("Model"), hild.shadow.transform.parent);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }
}

public class BossMoreLormevanWaveTests
{
    [Fact]
    public void Lormevan_boss_wave_puts_Hild_at_the_map_centre_immune_through_her_entrance_and_Dark_wizard_in_after_his_spawn_flash()
    {
        var run = BossWorld.Run();
        var m = BossMoreWorld.Lormevan(run);
        Assert.Same(m, Infinity_mode_game_manager.instance);
        m.hild_sprite = new Sprite(); m.dragon_cat_sprite = new Sprite();            // the profile pictures the scene holds
        var hild = BossMoreHildTests.Hild(out var boss);
        boss.GetComponent<Enemy_info>().enemy_hacked_time = 7f;
        boss.GetComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().enabled = false;
        UnityHost.Step();

        // Hild: at the map centre, on the field at once, immune for her 2.4 s (real time) entrance, then her talk and her bar.
        var at = BossMoreWorld.WaveSpawn(m, boss, 60f);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.Equal(new Vector3(1, 2), at);
        Assert.True(boss.activeSelf);
        Assert.Equal(7f, boss.GetComponent<Health>().DelayBeforeDestruction);
        Assert.Same(m.hild_sprite, m.boss_profile_image.sprite);
        UnityHost.Step();
        Assert.True(boss.GetComponent<Health>().ImmuneToDamage);
        UnityHost.Run(2.3f);
        Assert.True(boss.GetComponent<Health>().ImmuneToDamage);
        UnityHost.Run(0.5f);
        Assert.False(boss.GetComponent<Health>().ImmuneToDamage);
        Assert.True(PixelCrushers.DialogueSystem.DialogueManager.isConversationActive);
        PixelCrushers.DialogueSystem.DialogueManager.StopConversation();
        UnityHost.Run(0.2f);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.True(boss.GetComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().enabled);
        Assert.True(m.boss_profile_parent.activeSelf);
        Assert.Equal(PixelCrushers.DialogueSystem.QuestState.Active, PixelCrushers.DialogueSystem.QuestLog.GetQuestState("Hild_slay"));

        // Dark wizard: the spawn flash shows where he will stand; he comes in 0.6 s later.
        var wizard = BossWorld.Boss("Dark_Wizard", 2000, Vector3.zero);
        wizard.GetComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().enabled = false;
        at = BossMoreWorld.WaveSpawn(m, wizard, 60f);
        Assert.Equal(new Vector3(1, 2), at);
        Assert.True(m.boss_spawn_vfx.activeSelf);
        Assert.Equal(at, m.boss_spawn_vfx.transform.position);
        Assert.False(wizard.activeSelf);
        UnityHost.Run(0.5f);
        Assert.False(wizard.activeSelf);
        UnityHost.Run(0.2f);
        Assert.True(wizard.activeSelf);
        Assert.Same(m.dragon_cat_sprite, m.boss_profile_image.sprite);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }
}
