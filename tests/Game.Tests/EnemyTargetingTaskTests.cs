/*
 * Checks targeting, timing, animation and condition tasks against the game state they read or
 * write. The theory runs each action task in a tree on a pooled enemy, with the player at (6,2,0).
 * It reads each result from the tree's last status, the AI brain, the blackboard or the animator.
 * The fact calls condition tasks directly through EnemySupport.Check, changing health, target,
 * position, player distance and time between calls, and finally removes the nav map. Both tests
 * end by requiring that the host logged no exception.
 */
using System.Collections.Generic;
using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.BehaviorTree;
using Dorsatra.Rogulike.BehaviorTree;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Framework;
using PolyNav;
using UnityEngine;
using Xunit;

// Targeting, timing and condition tasks answer from the game's state.
public class EnemyTargetingTaskTests
{
    /// <summary>
    /// The enemy's blackboard, where the bound task parameters are read and written.
    /// </summary>
    static Blackboard Bb(GameObject enemy) { return enemy.GetComponent<Blackboard>(); }

    [Theory]
    [InlineData("find_target")]
    [InlineData("forced_set_target")]
    [InlineData("forced_children")]
    [InlineData("recognize")]
    [InlineData("group_interval")]
    [InlineData("wait")]
    [InlineData("animation")]
    [InlineData("children_die")]
    [InlineData("do_nothing_and_skip")]
    public void Targeting_and_timing_task_answers_from_the_game_state(string task)
    {
        EnemySupport.World(new Vector3(6, 2, 0));
        var player = EnemySupport.Player;
        switch (task)
        {
            case "find_target":
            {
                var enemy = EnemySupport.Enemy(Vector3.zero);
                // The target variable starts null, so the assert shows that the task filled it.
                EnemySupport.Var<GameObject>(enemy, "target", null);
                var tree = EnemySupport.Run(enemy, new Action_find_target { target = EnemySupport.Bind<GameObject>("target") });
                UnityHost.Step();
                Assert.Equal(Status.Success, tree.lastStatus);
                Assert.Same(player.transform, enemy.GetComponent<AIBrain>().Target);
                Assert.Same(player.gameObject, Bb(enemy).GetVariableValue<GameObject>("target"));
                break;
            }
            case "forced_set_target":
            {
                var enemy = EnemySupport.Enemy(Vector3.zero, nav: true);
                EnemySupport.Var<GameObject>(enemy, "target", null);
                var tree = EnemySupport.Run(enemy, new Action_forced_set_target { setted_target = EnemySupport.Bind<GameObject>("target") });
                UnityHost.Step();
                Assert.Equal(Status.Success, tree.lastStatus);
                Assert.Same(player.transform, enemy.GetComponent<AIBrain>().Target);
                Assert.Same(player.gameObject, Bb(enemy).GetVariableValue<GameObject>("target"));
                // The nav agent's goal is the player's position as a 2D point.
                Assert.Equal((Vector2)player.transform.position, enemy.GetComponent<PolyNavAgent_with_TopDownEngine>().primeGoal);

                // A Core-tagged object at (-4,0,0) for the second run, which sets is_target_core.
                var core = new GameObject("Core"); core.tag = "Core"; core.transform.position = new Vector3(-4, 0, 0);
                var guard = EnemySupport.Enemy(new Vector3(0, 3, 0), nav: true);
                EnemySupport.Var<GameObject>(guard, "target", null);
                tree = EnemySupport.Run(guard, new Action_forced_set_target { is_target_core = true, setted_target = EnemySupport.Bind<GameObject>("target") });
                UnityHost.Step();
                Assert.Same(core.transform, guard.GetComponent<AIBrain>().Target);   // defence maps: the core first
                break;
            }
            case "forced_children":
            {
                var cluster = EnemySupport.Enemy(Vector3.zero, extra: go =>
                {
                    // Two children with their own AIBrain; the cluster's own brain is filtered out
                    // of members below.
                    for (int i = 0; i < 2; i++) Scenes.Child(go, "Member" + i).AddComponent<AIBrain>();
                });
                var members = cluster.GetComponentsInChildren<AIBrain>().Where(b => b.gameObject != cluster).ToList();
                var tree = EnemySupport.Run(cluster, new Action_forced_set_children_target());
                UnityHost.Step();
                Assert.Equal(Status.Failure, tree.lastStatus);                 // its return type (false by default)
                Assert.All(members, b => Assert.Same(player.transform, b.Target));
                break;
            }
            case "recognize":
            {
                var enemy = EnemySupport.Enemy(Vector3.zero, nav: true);
                enemy.GetComponent<AIBrain>().Target = player.transform;
                EnemySupport.Var(enemy, "is_recognize", false);
                // The target is set first, and the blackboard flag starts false so the assert
                // shows the task set it.
                var tree = EnemySupport.Run(enemy, new Action_enemy_recognize { recognize_time = 1f, is_recognize = EnemySupport.Bind<bool>("is_recognize") });
                UnityHost.Step();
                var nav = enemy.GetComponent<PolyNavAgent_with_TopDownEngine>();
                Assert.True(enemy.transform.Find("Find_VFX").GetComponent<Animator>().__IsTriggerSet("IsRecognize"));  // the "!" over its head
                Assert.False(nav.isCanMove);                                   // it stops to look
                Assert.True(Bb(enemy).GetVariableValue<bool>("is_recognize"));
                UnityHost.RunUntil(() => !tree.isRunning, 2f);
                // The tree stops between 1 and 1.2 s after level load, which fits recognize_time 1
                // plus the setup frames.
                Assert.InRange(Time.timeSinceLevelLoad, 1f, 1.2f);
                Assert.Equal(Status.Failure, tree.lastStatus);
                Assert.True(nav.isCanMove);
                // Reruns the same task copy, which now finds the enemy already recognized.
                tree = EnemySupport.Run(enemy, EnemySupport.Task<Action_enemy_recognize>(tree));
                UnityHost.Step();
                Assert.False(tree.isRunning);                                  // already recognized: ends at once
                Assert.Equal(Status.Failure, tree.lastStatus);
                Assert.True(nav.isCanMove);                                    // and leaves it free to move
                break;
            }
            case "group_interval":
            {
                // A repeating tree: the gate lets the first pattern through, then holds the group for its interval.
                var boss = EnemySupport.Enemy(Vector3.zero);
                // interval_time 2 and min_action_time 0.5 on a repeating tree, so the gate is
                // asked again each time it answers.
                var tree = EnemySupport.Tree(boss, true, new ActionNode(new Action_group_interval { interval_time = 2f, min_action_time = 0.5f }));
                var seen = new List<Status>();
                // Every root status change is logged, so the list records the gate's answers over
                // time.
                tree.onRootStatusChanged += (t, st) => seen.Add(st);
                UnityHost.Step();
                Assert.Equal(new[] { Status.Success }, seen);                 // first pattern goes at once
                float start = Time.timeSinceLevelLoad;
                // Waits until the gate first answers Failure.
                UnityHost.RunUntil(() => seen.Last() == Status.Failure, 3f);
                Assert.InRange(Time.timeSinceLevelLoad - start, 1.95f, 2.1f); // its interval (no security bonus on boss patterns)
                int n = seen.Count;
                // 0.4 s is shorter than min_action_time 0.5, and every status logged in that span
                // must be Failure.
                UnityHost.Run(0.4f);
                Assert.All(seen.Skip(n), st => Assert.Equal(Status.Failure, st));   // within its minimum action time
                break;
            }
            case "wait":
            {
                var enemy = EnemySupport.Enemy(Vector3.zero);
                // correction_time 0.5: still running at 0.4 s and done by 0.6 s.
                var tree = EnemySupport.Run(enemy, new Acion_wait_for_seconds { correction_time = 0.5f });
                UnityHost.Run(0.4f);
                Assert.True(tree.isRunning);
                UnityHost.Run(0.2f);
                Assert.Equal(Status.Success, tree.lastStatus);
                break;
            }
            case "animation":
            {
                var enemy = EnemySupport.Enemy(Vector3.zero);
                // Four sequenced tasks set an int, a float, a bool and a trigger, each parsed from
                // its string value; the trigger has no value.
                var tree = EnemySupport.Tree(enemy, false,
                    new ActionNode(new Action_animation_player { anim_name = "Phase", value = "2", type = Action_animation_player.Animation_parameter_type.Int }),
                    new ActionNode(new Action_animation_player { anim_name = "Speed", value = "1.5", type = Action_animation_player.Animation_parameter_type.Float }),
                    new ActionNode(new Action_animation_player { anim_name = "Angry", value = "true", type = Action_animation_player.Animation_parameter_type.Bool }),
                    new ActionNode(new Action_animation_player { anim_name = "Roar", type = Action_animation_player.Animation_parameter_type.Trigger }));
                // A single frame runs all four, since each one succeeds at once.
                UnityHost.Step();
                Assert.Equal(Status.Success, tree.lastStatus);
                var anim = enemy.transform.Find("Model").GetComponent<Animator>();
                Assert.Equal(2, anim.GetInteger("Phase"));
                Assert.Equal(1.5f, anim.GetFloat("Speed"));
                Assert.True(anim.GetBool("Angry"));
                Assert.True(anim.__IsTriggerSet("Roar"));
                break;
            }
            case "children_die":
            {
                // Head and Tail are plain child objects; the repeating tree re-checks them each
                // time it runs.
                var body = EnemySupport.Enemy(Vector3.zero, extra: go => { Scenes.Child(go, "Head"); Scenes.Child(go, "Tail"); });
                var tree = EnemySupport.Tree(body, true, new ActionNode(new Action_children_die()));
                UnityHost.Step();
                Assert.Equal(Status.Failure, tree.lastStatus);                 // all parts alive
                body.transform.Find("Tail").gameObject.SetActive(false);
                UnityHost.Step();
                Assert.Equal(Status.Success, tree.lastStatus);                 // a part is down
                break;
            }
            case "do_nothing_and_skip":
            {
                var enemy = EnemySupport.Enemy(Vector3.zero);
                UnityHost.Step();
                // return_type false makes the task end with Failure.
                var tree = EnemySupport.Run(enemy, new Action_enemy_doNothing { return_type = false });
                UnityHost.Step();
                Assert.Equal(Status.Failure, tree.lastStatus);
                // Only Stunned is listed as a skip condition.
                var skip = new Dorsatra.BehaviorTree.Action_skip_pattern { skip_conditions = new List<CharacterStates.CharacterConditions> { CharacterStates.CharacterConditions.Stunned } };
                tree = EnemySupport.Run(enemy, skip);
                UnityHost.Step();
                Assert.Equal(Status.Failure, tree.lastStatus);                 // not stunned: the pattern goes on (no skip)
                enemy.GetComponent<Character>().ConditionState.ChangeState(CharacterStates.CharacterConditions.Stunned);
                // Reruns the same task copy after the enemy is stunned.
                tree = EnemySupport.Run(enemy, EnemySupport.Task<Dorsatra.BehaviorTree.Action_skip_pattern>(tree));
                UnityHost.Step();
                Assert.Equal(Status.Success, tree.lastStatus);                 // stunned: skip
                break;
            }
        }
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void Condition_tasks_answer_from_health_target_map_time_distance_weapon_and_movement()
    {
        // The player is at (6,0,0) and a Normal_bat is at the origin.
        EnemySupport.World(new Vector3(6, 0, 0));
        var enemy = EnemySupport.Enemy(Vector3.zero, nav: true, name: "Normal_bat");
        UnityHost.Step();
        var health = enemy.GetComponent<Health>();
        var brain = enemy.GetComponent<AIBrain>();

        // check_percent 50: false at full health and true once health is set to half the maximum.
        var hurt = new Condition_check_health { check_percent = 50 };
        Assert.False(EnemySupport.Check(hurt, enemy));
        health.SetHealth(health.MaximumHealth / 2);
        Assert.True(EnemySupport.Check(hurt, enemy));

        // The target variable starts null; once the brain has a target, the condition writes it
        // there.
        EnemySupport.Var<Transform>(enemy, "target", null);
        var sees = new Condition_check_recognize_player { target = EnemySupport.Bind<Transform>("target") };
        Assert.False(EnemySupport.Check(sees, enemy));
        brain.Target = EnemySupport.Player.transform;
        Assert.True(EnemySupport.Check(sees, enemy));
        Assert.Same(EnemySupport.Player.transform, Bb(enemy).GetVariableValue<Transform>("target"));

        // A 60 by 60 nav area; the test expects the origin inside it and (40,0,0) outside it.
        PolyNav2D.current.boundsSize = new Vector2(60, 60);                  // the map's nav area
        var valid = new Condition_check_valid_point();
        Assert.True(EnemySupport.Check(valid, enemy));
        enemy.transform.position = new Vector3(40, 0, 0);                     // outside the nav map
        Assert.False(EnemySupport.Check(valid, enemy));
        enemy.transform.position = Vector3.zero;

        // At a distance of 6, Lower with 7 holds and Higher fails. With the player moved to 9
        // away, the two swap.
        var near = new Condition_check_distance { distance = 7f, check_mode = Condition_check_distance.Check_distance_mode.Lower };
        var far = new Condition_check_distance { distance = 7f, check_mode = Condition_check_distance.Check_distance_mode.Higher };
        Assert.True(EnemySupport.Check(near, enemy)); Assert.False(EnemySupport.Check(far, enemy));
        EnemySupport.Player.transform.position = new Vector3(9, 0, 0);
        Assert.False(EnemySupport.Check(near, enemy)); Assert.True(EnemySupport.Check(far, enemy));

        // With the weapon idle, the equal check holds and the isEqual false check fails.
        var idle = new Condition_check_weaponState { state = Weapon.WeaponStates.WeaponIdle };
        var busy = new Condition_check_weaponState { state = Weapon.WeaponStates.WeaponIdle, isEqual = false };
        Assert.True(EnemySupport.Check(idle, enemy)); Assert.False(EnemySupport.Check(busy, enemy));

        // active_seconds 1: true at first and false after another 1.1 s.
        var active = new Condition_check_active { active_seconds = 1f };
        Assert.True(EnemySupport.Check(active, enemy));
        UnityHost.Run(1.1f);
        Assert.False(EnemySupport.Check(active, enemy));                      // its active window is over

        // isStop true holds movement and returns true; a default Condition_stop_move frees
        // movement and returns false.
        var stop = new Condition_stop_move { isStop = true };
        Assert.True(EnemySupport.Check(stop, enemy));
        Assert.False(enemy.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove);
        Assert.False(EnemySupport.Check(new Condition_stop_move(), enemy));
        Assert.True(enemy.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove);

        // The buff check holds with default settings.
        Assert.True(EnemySupport.Check(new Condition_check_buff(), enemy));

        Object.Destroy(Object.FindObjectOfType<PolyNav2D>().gameObject);                           // a map without nav: no valid point
        // Unity destroys objects at the end of the frame, so one step lets the removal take
        // effect.
        UnityHost.Step();
        Assert.False(EnemySupport.Check(new Condition_check_valid_point(), enemy));
        Assert.Empty(UnityHost.Exceptions);
    }
}
