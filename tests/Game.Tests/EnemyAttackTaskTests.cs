/*
 * Checks the behaviour-tree attack tasks one case at a time. Each case places the player with
 * EnemySupport.World, builds an enemy, and runs a single task through EnemySupport.Run. It then
 * steps simulated time to check the task's phases: wind-up, effect (bullets, movement, colliders,
 * the player's state), the tree's last status, and that movement and facing are handed back. Some
 * cases take the same task object out of the finished tree with Task<T> and run it again, to check
 * state it keeps between runs, such as a shot interval or a phase flag. Every case ends on the
 * shared check that no exception was logged.
 */
using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.BehaviorTree;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Framework;
using UnityEngine;
using Xunit;

// Each attack task, run by the enemy's tree, makes the enemy attack and ends when its code ends it.
public class EnemyAttackTaskTests
{
    /// <summary>
    /// FindObjectsOfType without its include-inactive flag returns only active objects, so bullets
    /// resting in a pool are not counted. Only projectiles named "Bat_bullet…" count.
    /// </summary>
    static int Bullets() { return Object.FindObjectsOfType<Projectile>().Count(p => p.name.StartsWith("Bat_bullet")); }

    // The bat of the run, with its gun.
    static GameObject Shooter(Vector3 at) { return EnemySupport.Enemy(at, nav: true, name: "Normal_bat"); }

    [Theory]
    [InlineData("oneshot")]
    [InlineData("normal")]
    [InlineData("period")]
    [InlineData("dash")]
    [InlineData("dashes")]
    [InlineData("bite")]
    [InlineData("bounce_dash")]
    [InlineData("spawn")]
    [InlineData("spawn_custom")]
    [InlineData("change_phase")]
    public void Attack_task_attacks_and_ends_when_its_code_ends_it(string task)
    {
        switch (task)
        {
            case "oneshot":
            {
                // One-shot: 0.5 s ready, 0.3 s shooting and 0.3 s end, then a 2 s interval before
                // it may fire again.
                EnemySupport.World(new Vector3(6, 0, 0));
                var enemy = Shooter(Vector3.zero);
                UnityHost.Step();
                var tree = EnemySupport.Run(enemy, new Action_oneshot_shoot_2D
                    { shoot_ready_time = 0.5f, shooting_time = 0.3f, shoot_end_time = 0.3f, shoot_interval_time = 2f, stop_at_shoot = true });
                // At 0.4 s the 0.5 s wind-up is not over, and stop_at_shoot already holds the
                // enemy still.
                UnityHost.Run(0.4f);
                Assert.Equal(0, Bullets());                        // still getting ready
                Assert.False(enemy.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove);
                // By 0.7 s the ready time has passed and the single shot is out.
                UnityHost.Run(0.3f);
                Assert.Equal(1, Bullets());
                UnityHost.RunUntil(() => !tree.isRunning, 2f);
                Assert.Equal(Status.Success, tree.lastStatus);
                Assert.Equal(1, Bullets());                        // one shot only
                Assert.True(enemy.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove);
                // The same task object runs again well within its 2 s interval, so it fails at
                // once without shooting.
                tree = EnemySupport.Run(enemy, Task<Action_oneshot_shoot_2D>(tree));
                UnityHost.Step();
                Assert.Equal(Status.Failure, tree.lastStatus);                 // inside its interval: no shot
                break;
            }
            case "normal":
            {
                EnemySupport.World(new Vector3(5, 0, 0));
                var enemy = Shooter(Vector3.zero);
                enemy.GetComponent<AIBrain>().Target = EnemySupport.Player.transform;
                UnityHost.Step();
                // Normal shooting repeats a 0.2 s ready and 0.25 s end cycle while the player is
                // at x = 5. That gives 3 to 6 bullets in 1.5 s and keeps the task Running.
                var tree = EnemySupport.Run(enemy, new Action_normal_shoot_2D { shoot_ready_time = 0.2f, shoot_end_time = 0.25f });
                UnityHost.Run(1.5f);
                Assert.InRange(Bullets(), 3, 6);                    // it keeps shooting while the player is in range
                Assert.Equal(Status.Running, tree.lastStatus);
                EnemySupport.Player.transform.position = new Vector3(20, 0, 0);
                UnityHost.Step(2);
                Assert.Equal(Status.Failure, tree.lastStatus);                 // out of range
                break;
            }
            case "period":
            {
                EnemySupport.World(new Vector3(5, 0, 0));
                var enemy = Shooter(Vector3.zero);
                enemy.GetComponent<AIBrain>().Target = EnemySupport.Player.transform;
                UnityHost.Step();
                // Period shooting: with a 1 s period, 3.1 s allows about three shots, and the 2–4
                // range leaves room for timing at the edges.
                EnemySupport.Tree(enemy, true, new ActionNode(new Action_period_shoot_2D { shoot_ready_time = 0.1f, shoot_end_time = 0.1f, shoot_interval = 1f }));
                UnityHost.Run(3.1f);
                Assert.InRange(Bullets(), 2, 4);                    // one shot per period, not one per weapon cycle
                break;
            }
            case "dash":
            {
                // The player is straight up at (0, 8), so a dash toward it moves only along y.
                EnemySupport.World(new Vector3(0, 8, 0));
                var enemy = EnemySupport.Enemy(Vector3.zero, nav: true, extra: go => { var d = Scenes.Dash(go); d.DashDistance = 4f; d.DashDuration = 0.4f; });   // (the slime given a dash)
                enemy.GetComponent<AIBrain>().Target = EnemySupport.Player.transform;
                UnityHost.Step();
                var tree = EnemySupport.Run(enemy, new Action_enemy_dash_attack { dash_ready_time = 0.5f, dash_after_time = 0.3f });
                // At 0.45 s the 0.5 s dash wind-up is still on, and the enemy has not left the
                // origin.
                UnityHost.Run(0.45f);
                Assert.True(enemy.transform.position.magnitude < 0.1f);       // winding up
                // At 1.05 s the 0.4 s dash of distance 4 is done: y is about 4 and x stays 0,
                // one-decimal precision.
                UnityHost.Run(0.6f);
                Assert.Equal(4f, enemy.transform.position.y, 1);              // dashed 4 towards the player
                Assert.Equal(0f, enemy.transform.position.x, 1);
                UnityHost.RunUntil(() => !tree.isRunning, 1f);
                Assert.Equal(Status.Success, tree.lastStatus);
                Assert.True(enemy.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove);
                Assert.False(enemy.GetComponent<Face_to_target_2D>().is_fix_face);
                break;
            }
            case "dashes":
            {
                // Target-distance mode with the player 6 away and a dash speed of 10.
                EnemySupport.World(new Vector3(6, 0, 0));
                var enemy = EnemySupport.Enemy(Vector3.zero, nav: true, extra: go => Scenes.Dash(go));
                enemy.GetComponent<AIBrain>().Target = EnemySupport.Player.transform;
                UnityHost.Step();
                var tree = EnemySupport.Run(enemy, new Action_enemy_dashes_attack
                    { distance_mode = Action_enemy_dashes_attack.Dash_distance_mode.Distance_to_target, dash_range = 3f, dash_speed = 10f,
                      dash_ready_time = 0.3f, dash_after_time = 0.3f });
                UnityHost.RunUntil(() => !tree.isRunning, 2f);
                Assert.Equal(Status.Success, tree.lastStatus);
                Assert.Equal(8f, enemy.transform.position.x, 1);              // the distance to the player plus its offset, at its dash speed
                // The dash duration follows from distance over speed: the 8 covered at speed 10
                // gives 0.8 s.
                Assert.Equal(0.8f, enemy.GetComponent<CharacterDash2D>().DashDuration, 3);
                Assert.True(enemy.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove);
                break;
            }
            case "bite":
            {
                EnemySupport.World(new Vector3(6, 0, 0));
                int hp = EnemySupport.Player._health.CurrentHealth;
                var enemy = EnemySupport.Enemy(new Vector3(-8, 0, 0), nav: true, extra: go =>
                {
                    // The added box is the body collider the task switches off while burrowed. The
                    // circle is made a trigger so it does not block.
                    go.AddComponent<BoxCollider2D>();                          // the horse's body; its circle is a hit zone
                    go.GetComponent<CircleCollider2D>().isTrigger = true;
                    // The mouth child starts at the enemy's centre, has a trigger circle and a
                    // bite every 0.25 s, and stays off until the task shows it.
                    var mouth = Scenes.Child(go, "Horse_mouth");
                    mouth.transform.localPosition = Vector3.zero;
                    mouth.AddComponent<CircleCollider2D>().isTrigger = true;
                    mouth.AddComponent<PlayerBite>().time_bite_damage_interval = 0.25f;
                    mouth.SetActive(false);
                });
                enemy.GetComponent<AIBrain>().Target = EnemySupport.Player.transform;
                // Stores the mouth on the enemy's blackboard under "mouth". The task's horse_mouth
                // is bound to that name below.
                EnemySupport.Var(enemy, "mouth", enemy.transform.Find("Horse_mouth").gameObject);
                UnityHost.Step();
                var tree = EnemySupport.Run(enemy, new Action_enemy_horse_bite
                    { horse_mouth = EnemySupport.Bind<GameObject>("mouth"), appear_late_time = 0.5f, appear_time = 1f, range_random_teleport = 0.1f, bite_damage = 3 });
                UnityHost.Run(0.3f);
                Assert.False(enemy.GetComponent<BoxCollider2D>().enabled);     // burrowed
                UnityHost.Run(0.4f);
                // The 0.11 bound is the 0.1 teleport range plus a little float slack around the
                // player at (6, 0).
                Assert.True((enemy.transform.position - new Vector3(6, 0, 0)).magnitude <= 0.11f, "bite at " + enemy.transform.position);
                UnityHost.Run(0.3f);
                // The caught player is parented to the mouth, frozen, and damaged.
                Assert.Same(enemy.transform.Find("Horse_mouth"), EnemySupport.Player.transform.parent);   // caught in its mouth
                Assert.Equal(CharacterStates.CharacterConditions.Frozen, EnemySupport.Player.ConditionState.CurrentState);
                Assert.True(EnemySupport.Player._health.CurrentHealth < hp);
                UnityHost.RunUntil(() => !tree.isRunning, 2f);
                Assert.Equal(Status.Success, tree.lastStatus);
                // When the task ends, the player is unparented and back to Normal. The body
                // collider is back on and the mouth is off again.
                Assert.Null(EnemySupport.Player.transform.parent);              // let go
                Assert.Equal(CharacterStates.CharacterConditions.Normal, EnemySupport.Player.ConditionState.CurrentState);
                Assert.True(enemy.GetComponent<BoxCollider2D>().enabled);
                Assert.False(enemy.transform.Find("Horse_mouth").gameObject.activeSelf);
                break;
            }
            case "bounce_dash":
            {
                EnemySupport.World(new Vector3(20, 0, 0));
                foreach (var x in new[] { 5f, -5f })
                {
                    // Two walls on the Obstacles layer at x = ±5, 1 wide, so their faces are at
                    // ±4.5. The player far off at x = 20 sets the first dash to the right.
                    var wall = new GameObject("Wall"); wall.layer = LayerMask.NameToLayer("Obstacles");
                    wall.transform.position = new Vector3(x, 0, 0);
                    wall.AddComponent<BoxCollider2D>().size = new Vector2(1, 20);
                }
                var enemy = EnemySupport.Enemy(Vector3.zero, nav: true);
                // Made kinematic so physics does not push the enemy while the task moves it
                // between the walls.
                enemy.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
                enemy.GetComponent<AIBrain>().Target = EnemySupport.Player.transform;
                UnityHost.Run(3f);                                             // its dash delay counts from the level's start
                float start = Time.timeSinceLevelLoad;
                var tree = EnemySupport.Run(enemy, new Action_bounceDash_attack
                    { speed = 10f, amountOfBounces = 2, dash_ready_time = 0.3f, groggy_time = 1f, groggy_end_delay = 0.2f });
                float maxX = 0, minX = 0;
                // Records the furthest x each way while waiting up to 6 s for the task to end.
                UnityHost.RunUntil(() => { maxX = Mathf.Max(maxX, enemy.transform.position.x); minX = Mathf.Min(minX, enemy.transform.position.x); return !tree.isRunning; }, 6f);
                Assert.Equal(Status.Success, tree.lastStatus);
                Assert.InRange(maxX, 3.5f, 5f);                                // hit the right wall and bounced
                Assert.InRange(minX, -5f, -3.5f);                              // then the left one, and lay groggy
                // The 0.3 s ready, about 0.45 s to the right wall and 0.9 s across to the left at
                // speed 10, 1 s groggy and 0.2 s end delay add up to about 2.85 s. That falls
                // inside the 2.5–3.5 s window.
                Assert.InRange(Time.timeSinceLevelLoad - start, 2.5f, 3.5f);
                Assert.True(enemy.GetComponent<DamageOnTouch>().enabled);
                Assert.True(enemy.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove);
                break;
            }
            case "spawn":
            case "spawn_custom":                                               // (the game's own pool: it hands out objects still off)
            {
                EnemySupport.World(new Vector3(8, 8, 0));
                var enemy = EnemySupport.Enemy(Vector3.zero, nav: true);
                var minion = UnityHost.Prefab("Minion", go => go.AddComponent<SpriteRenderer>());
                var holder = Scenes.Child(enemy, "Minion_pool");
                // TopDown_custom_simplePool must be an MMSimpleObjectPooler, since the conditional
                // gives one type and the task binds the pool as MMSimpleObjectPooler.
                var pool = task == "spawn" ? holder.AddComponent<MMSimpleObjectPooler>() : holder.AddComponent<TopDown_custom_simplePool>();
                pool.GameObjectToPool = minion; pool.PoolSize = 5; pool.FillObjectPool();
                EnemySupport.Var(enemy, "minion_pool", pool);
                // Three minions 0.3 s after the start, 0.2 s apart, with a 1 s gap before the next
                // run may spawn. Offsets lie in the ±3 square but outside the ±1 square around the
                // enemy.
                var spawn = new Action_spawn_enemy
                {
                    spawn_pool = EnemySupport.Bind<MMSimpleObjectPooler>("minion_pool"), spawn_count = 3, spawn_delay = 0.3f,
                    spawn_between_interval = 0.2f, spawn_enter_interval = 1f,
                    minimum_offset = new Vector3(-3, -3, 0), maximum_offset = new Vector3(3, 3, 0), minimum_exception = new Vector3(-1, -1, 0), maximum_exception = new Vector3(1, 1, 0)
                };
                var tree = EnemySupport.Run(enemy, spawn);
                // At 0.2 s the 0.3 s spawn delay has not passed, so no minion is out and the enemy
                // is held still.
                UnityHost.Run(0.2f);
                Assert.DoesNotContain(pool.PooledGameObjects, m => m.activeSelf);
                Assert.False(enemy.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove);
                UnityHost.RunUntil(() => !tree.isRunning, 2f);
                var minions = pool.PooledGameObjects.Where(m => m.activeSelf).ToList();
                Assert.Equal(3, minions.Count);
                // The far corner of the ±3 square is about 4.24 from the centre, so 4.3 bounds
                // every allowed offset.
                Assert.All(minions, m => Assert.InRange(m.transform.position.magnitude, 0f, 4.3f));
                Assert.Equal(Status.Failure, tree.lastStatus);                 // its code ends it with false once all are out
                Assert.True(enemy.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove);

                // Waits past the 1 s enter interval before running the same task again.
                UnityHost.Run(1.1f);
                minions[0].SetActive(false);                                   // one minion gone: only one is replaced
                tree = EnemySupport.Run(enemy, Task<Action_spawn_enemy>(tree));
                UnityHost.RunUntil(() => !tree.isRunning, 2f);
                // With one minion gone, the rerun spawns only one, and the live count returns to
                // 3, not 5.
                Assert.Equal(3, pool.PooledGameObjects.Count(m => m.activeSelf));
                break;
            }
            case "change_phase":
            {
                EnemySupport.World(new Vector3(8, 8, 0));
                var enemy = EnemySupport.Enemy(Vector3.zero, nav: true);
                // The controller is stored on the blackboard as "phase2" next to a "changed" flag
                // that starts false. The task binds to both.
                var angry = new RuntimeAnimatorController { name = "Angry" };
                EnemySupport.Var(enemy, "phase2", angry);
                EnemySupport.Var(enemy, "changed", false);
                var phase = new Action_change_phase
                {
                    change_time = 0.5f, change_end_time = 0.5f, change_animator = EnemySupport.Bind<RuntimeAnimatorController>("phase2"),
                    isChange = EnemySupport.Bind<bool>("changed"), is_change_shape = true, change_col_radius = 1.5f
                };
                var tree = EnemySupport.Run(enemy, phase);
                UnityHost.Run(0.7f);
                // At 0.7 s the 0.5 s change is over but the 0.5 s end is not, so the enemy is
                // still held.
                Assert.False(enemy.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove);   // held still while changing
                UnityHost.RunUntil(() => !tree.isRunning, 1f);
                // The new controller goes on the Animator of the "Model" child, and
                // is_change_shape sets the circle radius to 1.5.
                Assert.Same(angry, enemy.transform.Find("Model").GetComponent<Animator>().runtimeAnimatorController);
                Assert.Equal(1.5f, enemy.GetComponent<CircleCollider2D>().radius);
                Assert.True(enemy.GetComponent<Blackboard>().GetVariableValue<bool>("changed"));
                Assert.True(enemy.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove);
                tree = EnemySupport.Run(enemy, Task<Action_change_phase>(tree));
                UnityHost.Step();
                Assert.Equal(Status.Failure, tree.lastStatus);                 // a changed phase does not change again
                break;
            }
        }
        Assert.Empty(UnityHost.Exceptions);
    }

    /// <summary>
    /// Fetches the task object of type T from a finished tree, so a case can rerun it with the
    /// state it kept.
    /// </summary>
    static T Task<T>(BehaviourTree tree) where T : Task { return EnemySupport.Task<T>(tree); }
}
