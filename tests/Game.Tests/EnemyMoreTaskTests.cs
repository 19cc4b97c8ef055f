/*
 * Drives four enemy action tasks through one-node behaviour trees and checks their timing,
 * feedbacks and end states frame by frame with the host's Step and Run calls. Each case takes its
 * enemy from a pool and, in the extra callback before activation, adds the pattern component and
 * named MMFeedbacks. A start feedback carries an EnemyMoreTaskEventFeedback whose hook calls the
 * pattern's start method, so the pattern begins only when the task plays that feedback. Reruns
 * pass the running task copy from the previous tree back through EnemySupport.Task. Each case ends
 * by requiring that the host logged no exception.
 */
using System;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.BehaviorTree;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Framework;
using UnityEngine;
using WalldoffStudios.Indicators;
using Xunit;

// The prefab's event feedback: playing it calls the pattern method its UnityEvent names.
public class EnemyMoreTaskEventFeedback : MMFeedback
{
    /// <summary>
    /// Set by the Feedbacks helper below; when it is left null, Play does only the base playback.
    /// </summary>
    public Action call;
    /// <summary>
    /// Runs the base playback first and then the hook, so playing the owning MMFeedbacks is what
    /// starts the pattern.
    /// </summary>
    public override void Play(Vector3 position, float feedbacksIntensity = 1.0f) { base.Play(position, feedbacksIntensity); call?.Invoke(); }
}

// More enemy tasks: the Argos dash task, the chasing-pattern task and the two Tween-boss simple-function tasks, run by a tree.
public class EnemyMoreTaskTests
{
    /// <summary>
    /// Puts an MMFeedbacks on a new child named after the feedback; the cases only read its
    /// PlayCount. With no call, its list stays empty.
    /// </summary>
    static MMFeedbacks Feedbacks(GameObject owner, string name, Action call = null)
    {
        var f = Scenes.Child(owner, name).AddComponent<MMFeedbacks>();
        if (call != null)
        {
            // The event component sits on the same child and must also be added to the Feedbacks
            // list to be played with it.
            var e = f.gameObject.AddComponent<EnemyMoreTaskEventFeedback>(); e.call = call;
            f.Feedbacks.Add(e);
        }
        return f;
    }

    // The Lormevan run's TweenBoss duo (melee grab and whirlwind, ranger arrow rain, the manager above both), out of its pool.
    static Tween_Boss_Manager Duo()
    {
        // Unlike EnemySupport.Enemy, the duo comes straight from the Lormevan run's pool, without
        // that helper's radius, speed or nav settings.
        EnemySupport.World(new Vector3(-2, 0, 0), "Lormevan");
        var go = Infinity_mode_game_manager.instance.transform.Find("TweenBoss_pool").GetComponent<EnemySimpleObjectPooler>().GetPooledGameObject();
        go.SetActive(true);
        var duo = go.GetComponent<Tween_Boss_Manager>();
        foreach (var body in new[] { duo.melee, duo.ranger })
        {
            // Both bodies get the player as target, have nav movement held and have their tree
            // owners enabled.
            body.GetComponent<AIBrain>().Target = EnemySupport.Player.transform;
            body.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
            body.GetComponent<BehaviourTreeOwner>().enabled = true;                  // as the duo's intro ends
        }
        // Two frames pass before a case builds its own tree on one of the bodies.
        UnityHost.Step(2);
        return duo;
    }

    /// <summary>
    /// Reads the joint pattern that a body's blackboard holds under Pattern_index.
    /// </summary>
    static Tween_Boss_Manager.JointPattern Index(Blackboard bb) { return bb.GetVariableValue<Tween_Boss_Manager.JointPattern>("Pattern_index"); }

    /// <summary>
    /// One case per task name; the switch below picks that task's setup and checks.
    /// </summary>
    [Theory]
    [InlineData("argos")]
    [InlineData("chasing")]
    [InlineData("simple_function")]
    [InlineData("simple_func_delay")]
    public void More_tasks_run_their_pattern_and_end_when_their_code_ends_them(string task)
    {
        switch (task)
        {
            case "argos":
            {
                // The player is at (3,3,0) and the enemy at (-4,0,0). The carpet's pivots are 6 to
                // either side of it, so each laid carpet spans 12.
                EnemySupport.World(new Vector3(3, 3, 0));
                Argos_Pattern argos = null;
                GameObject carpet = null;
                MMFeedbacks ready = null, start = null, end = null;
                var enemy = EnemySupport.Enemy(new Vector3(-4, 0, 0), nav: true, extra: go =>
                {
                    carpet = new GameObject("Warning_carpet");
                    var c = carpet.AddComponent<WarningCarpet>();
                    c.carpet_sprite = carpet.AddComponent<SpriteRenderer>();
                    c.dash_start_pivot = Scenes.Child(carpet, "Start"); c.dash_start_pivot.transform.localPosition = new Vector3(-6, 0, 0);
                    c.dash_end_pivot = Scenes.Child(carpet, "End"); c.dash_end_pivot.transform.localPosition = new Vector3(6, 0, 0);
                    // Left inactive so the case can see the pattern show it after the start
                    // feedback.
                    carpet.SetActive(false);
                    Scenes.Dash(go).Cooldown.Unlimited = true;
                    argos = go.AddComponent<Argos_Pattern>();
                    argos.warning_carpet = carpet;
                    argos.model = go.transform.Find("Model").gameObject;
                    argos.model_animator = argos.model.GetComponent<Animator>();
                    // count_dash 3 matches the three carpet lines the case expects below.
                    argos.x_correction_value = 2f; argos.count_dash = 3; argos.dash_speed = 0.3f; argos.fade_speed = 0.4f;
                    ready = Feedbacks(go, "Ready"); end = Feedbacks(go, "End");
                    // Only the start feedback gets a hook, and it calls Argos_Pattern_Start.
                    start = Feedbacks(go, "Start", () => argos.Argos_Pattern_Start());
                });
                UnityHost.Step();
                var tree = EnemySupport.Run(enemy, new Action_enemy_Argos
                    { ready_feedback = ready, start_feedback = start, end_feedback = end, call_start_time = 0.5f, call_end_time = 5f, pattern = argos });
                // After one frame the ready feedback has played, nav movement is held and the
                // model is still shown.
                UnityHost.Step();
                Assert.Equal(1, ready.PlayCount);
                Assert.False(enemy.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove);
                Assert.True(argos.model.activeSelf);
                // After call_start_time 0.5, the start feedback plays and its hook starts the
                // pattern.
                UnityHost.Run(0.5f);
                Assert.Equal(1, start.PlayCount);                              // the pattern starts: the model hides, carpets warn
                Assert.False(argos.model.activeSelf);
                Assert.True(carpet.activeSelf);
                var lines = new System.Collections.Generic.List<Vector3[]>();   // each carpet's line, as laid
                var c = carpet.GetComponent<WarningCarpet>();
                Vector3? finishedAt = null;
                // The pattern's finish event records where the enemy stands when it fires.
                argos.action_finish_pattern += () => finishedAt = enemy.transform.position;
                // Samples the carpet each frame while the model is hidden. The Count <= 3 bound
                // ends the loop once a fourth line appears, so the count check fails instead of
                // hanging.
                while (!argos.model.activeSelf && lines.Count <= 3)
                {
                    var l = new[] { c.dash_start_pivot.transform.position, c.dash_end_pivot.transform.position };
                    // A line is added only when the start pivot differs from the last recorded
                    // one, so a carpet held for several frames counts once.
                    if (lines.Count == 0 || lines[lines.Count - 1][0] != l[0]) lines.Add(l);
                    UnityHost.Step();
                }
                Assert.Equal(3, lines.Count);
                Assert.Equal(lines[0][0], enemy.transform.position);           // shown again at the first carpet's start
                int onLines = 0;
                while (finishedAt == null && tree.isRunning)                   // every dash frame lies on one of the carpets
                {
                    UnityHost.Step();
                    // A point is on a segment when its distances to both ends add up to the
                    // segment's length. With ends 12 apart, a point 0.005 off the middle exceeds
                    // that by about 0.000004, which passes the 0.01 check; a point 1 off exceeds
                    // it by about 0.17.
                    var p = enemy.transform.position;
                    foreach (var l in lines)
                        if (Vector3.Distance(p, l[0]) + Vector3.Distance(p, l[1]) - Vector3.Distance(l[0], l[1]) < 0.01f) { onLines++; break; }
                }
                // The on-line frame count is the failure message.
                Assert.True(onLines > 40, onLines.ToString());
                Assert.Equal(new Vector3(-4, 0, 0), finishedAt);               // back where the pattern began
                // The finish event fires while the task is still running. Two more frames let the
                // task see the end, play its end feedback and succeed.
                Assert.True(tree.isRunning);
                UnityHost.Step(2);
                Assert.Equal(Status.Success, tree.lastStatus);
                Assert.Equal(1, end.PlayCount);
                Assert.False(enemy.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove);   // the task leaves it held
                // Run again and fall before the pattern starts: the task ends at once, with no pattern and no end feedback.
                tree = EnemySupport.Run(enemy, EnemySupport.Task<Action_enemy_Argos>(tree));
                // The rerun starts, and the enemy is set Dead well inside call_start_time 0.5.
                UnityHost.Step();
                enemy.GetComponent<Character>().ConditionState.ChangeState(CharacterStates.CharacterConditions.Dead);   // fallen, body still up
                UnityHost.Step();
                Assert.Equal(Status.Success, tree.lastStatus);
                Assert.False(tree.isRunning);
                Assert.Equal(1, start.PlayCount);
                Assert.Equal(1, end.PlayCount);
                Assert.Empty(UnityHost.Exceptions);
                break;
            }
            case "chasing":
            {
                // The player is at (4,0,0) and the enemy at (-2,0,0), six apart on x.
                EnemySupport.World(new Vector3(4, 0, 0));
                Pattern_ChasingDash chase = null;
                MMFeedbacks ready = null, start = null, end = null;
                var enemy = EnemySupport.Enemy(new Vector3(-2, 0, 0), nav: true, extra: go =>
                {
                    // Kinematic, so physics forces do not move the body.
                    go.GetComponent<Rigidbody2D>().isKinematic = true;
                    go.GetComponent<CircleCollider2D>().radius = 0.8f;   // the touch area
                    // Path updates are on, unlike in EnemySupport.Enemy; path_update_time below
                    // refreshes the path every 0.1 s.
                    go.GetComponent<PolyNavAgent_with_TopDownEngine>().isUpdatePath = true;
                    chase = go.AddComponent<Pattern_ChasingDash>();
                    chase.animator = go.transform.Find("Model").GetComponent<Animator>();
                    chase.rock_weapon = Scenes.Child<Rock_Fall_Weapon>(go, "Rock_weapon").GetComponent<Rock_Fall_Weapon>();
                    chase.stun_star_effect = Scenes.Child(go, "Stun_star"); chase.stun_star_effect.SetActive(false);
                    // The asserts tie these values to the chase: speed becomes
                    // increase_speed_value 9 and touch damage becomes dash_damage 20 while
                    // chasing, and damage drops to 5 afterwards.
                    chase.dash_damage = 20; chase.increase_speed_value = 9f; chase.start_increase_force_value = 30f;
                    chase.minimun_force_value = 10f; chase.decrease_force_value = 5f; chase.throw_count = 0;
                    ready = Feedbacks(go, "Ready"); end = Feedbacks(go, "End");
                    start = Feedbacks(go, "Start", () => chase.Chasing_Pattern_Start());
                });
                enemy.GetComponent<AIBrain>().Target = EnemySupport.Player.transform;
                var agent = enemy.GetComponent<PolyNavAgent_with_TopDownEngine>();
                // Movement is held, which the check that the enemy is still at (-2,0,0) after the
                // ready feedback relies on.
                agent.isCanMove = false; agent.path_update_time = 0.1f; agent.maxForce = 10f;
                UnityHost.Step();
                var movement = enemy.GetComponent<CharacterMovement>();
                // The walking speed before the chase, compared again once the chase ends.
                float walk = movement.MovementSpeed;
                // Ready comes at 0.3 s and start 0.2 s later, at 0.5 s; the 0.4 s end time passes
                // while the chase is still going.
                var tree = EnemySupport.Run(enemy, new Action_chasing_pattern
                    { ready_feedbacks = ready, start_feedbacks = start, end_feedbacks = end, chasing_dash = chase,
                      call_ready_time = 0.3f, call_start_time = 0.2f, call_end_time = 0.4f });
                // At 0.25 s, ready time 0.3 has not come; by 0.35 s it has.
                UnityHost.Run(0.25f);
                Assert.Equal(0, ready.PlayCount);
                UnityHost.Run(0.1f);
                Assert.Equal(1, ready.PlayCount);                              // getting ready
                Assert.Equal(0, start.PlayCount);
                Assert.Equal(new Vector3(-2, 0, 0), enemy.transform.position);
                // At 0.55 s, past 0.3 + 0.2, the start hook has begun the chase.
                UnityHost.Run(0.2f);
                Assert.Equal(1, start.PlayCount);                              // the chase begins: faster, harder-hitting
                Assert.True(chase.Is_chasing);
                Assert.Equal(9f, movement.MovementSpeed);
                Assert.Equal(20, enemy.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused);
                Assert.True(tree.isRunning);                                   // its end time has passed, but it still chases
                // Waits up to 3 s for the chase to stop by itself.
                UnityHost.RunUntil(() => !chase.Is_chasing, 3f);
                Assert.False(chase.Is_chasing);                                // it ran into the player
                // The 1.4 bound leaves room beyond the 0.8 touch radius. The position is the
                // failure message.
                Assert.True(Vector3.Distance(enemy.transform.position, EnemySupport.Player.transform.position) < 1.4f, enemy.transform.position.ToString());
                Assert.Equal(walk, movement.MovementSpeed);
                Assert.Equal(5, enemy.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused);
                Assert.False(enemy.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove);
                // Two more frames let the task play its end feedback and succeed.
                UnityHost.Step(2);
                Assert.Equal(Status.Success, tree.lastStatus);
                Assert.Equal(1, end.PlayCount);
                Assert.Empty(UnityHost.Exceptions);
                break;
            }
            case "simple_function":
            {
                // The duo's trees call the manager between patterns: both bodies get the joint pattern, and the task ends.
                var duo = Duo();
                // The first run succeeds within a single frame.
                var tree = EnemySupport.Run(duo.melee, new Action_call_simple_function { boss_manager = duo });
                UnityHost.Step();
                Assert.Equal(Status.Success, tree.lastStatus);
                Assert.False(tree.isRunning);
                tree = EnemySupport.Run(duo.melee, EnemySupport.Task<Action_call_simple_function>(tree));   // the player within grab range
                UnityHost.Step();
                Assert.Equal(Status.Success, tree.lastStatus);
                // One call on the melee body writes the same pattern into both bodies'
                // blackboards.
                Assert.Equal(Tween_Boss_Manager.JointPattern.GrapAndShoot, Index(duo.melee_blackboard));
                Assert.Equal(Tween_Boss_Manager.JointPattern.GrapAndShoot, Index(duo.ranger_blackboard));
                Assert.False(duo.Is_played_turn_angry);                        // the berserk turn played: the calls give Berserk
                tree = EnemySupport.Run(duo.melee, EnemySupport.Task<Action_call_simple_function>(tree));
                UnityHost.Step();
                Assert.Equal(Status.Success, tree.lastStatus);
                Assert.Equal(Tween_Boss_Manager.JointPattern.Berserk, Index(duo.melee_blackboard));
                Assert.Empty(UnityHost.Exceptions);
                break;
            }
            case "simple_func_delay":
            {
                // The berserk turn: the first run plays the start feedback, sets the duo berserk, plays the end feedback after
                // the delay and ends after the end delay; later runs end at once.
                var duo = Duo();
                // Both feedbacks hang on the ranger and have no hooks, so only their play counts
                // are read.
                var start = Feedbacks(duo.ranger, "Angry_start"); var end = Feedbacks(duo.ranger, "Angry_end");
                var tree = EnemySupport.Run(duo.ranger, new Action_call_simple_func_delay
                    { boss_manager = duo, start_feedbacks = start, end_feedbacks = end, delay_time = 0.5f, end_delay = 0.3f });
                UnityHost.Step();
                Assert.Equal(1, start.PlayCount);
                Assert.True(duo.Is_berserk);
                // The berserk state is read in three places: the manager, the ranger's interval
                // variable and its arrow rain component.
                Assert.Equal(1f, duo.ranger_blackboard.GetVariableValue<float>("Pattern_interval_time"));
                Assert.True(duo.ranger.GetComponent<Pattern_ArrowRain>().is_berserk);
                // At 0.45 s the 0.5 delay has not passed. At 0.55 s it has, and the tree is still
                // running for end_delay.
                UnityHost.Run(0.45f);
                Assert.Equal(0, end.PlayCount);
                Assert.True(tree.isRunning);
                UnityHost.Run(0.1f);
                Assert.True(end.PlayCount >= 1);
                Assert.True(tree.isRunning);
                // Another 0.3 s covers end_delay 0.3, after which the task succeeds.
                UnityHost.Run(0.3f);
                Assert.False(tree.isRunning);
                Assert.Equal(Status.Success, tree.lastStatus);
                tree = EnemySupport.Run(duo.ranger, EnemySupport.Task<Action_call_simple_func_delay>(tree));   // already played
                UnityHost.Step();
                Assert.False(tree.isRunning);
                Assert.Equal(Status.Success, tree.lastStatus);
                // The start count stays at 1 because the rerun played nothing.
                Assert.Equal(1, start.PlayCount);
                Assert.Empty(UnityHost.Exceptions);
                break;
            }
        }
    }
}
