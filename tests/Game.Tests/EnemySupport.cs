using System;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Framework;
using PolyNav;
using UnityEngine;

// A map with a nav area, camera and the player; enemies built as their prefabs hold them; behaviour trees put together in code
// (the graphs are editor assets) and run by the enemy's BehaviourTreeOwner each frame.
public static class EnemySupport
{
    public static TopDown_custom_myCharacter Player;
    public static PolyNav2D Map;

    public static void World(Vector3 playerAt)
    {
        PlayerSupport.Reset();
        EnemyCachingManager.enemyInfos.Clear();
        PlayerSupport.World();
        UnityHost.Batch(() =>
        {
            Map = UnityEngine.Object.FindObjectOfType<PolyNav2D>();                     // the run's nav map (PlayerSupport's world may hold it)
            if (Map == null) Map = new GameObject("PolyNav2D").AddComponent<PolyNav2D>();
            Map.boundsCenter = Vector2.zero; Map.boundsSize = new Vector2(60, 60);
            var cam = new GameObject("Main Camera"); cam.tag = "MainCamera";
            var c = cam.AddComponent<Camera>(); c.orthographic = true; c.orthographicSize = 5f;
            cam.transform.position = new Vector3(0, 0, -10);
        });
        Player = PlayerSupport.Player(playerAt);
        UnityHost.Step();
    }

    // An enemy prefab: collider, controller, custom health and monster, movement, orientation, weapon handle, dash, AI brain with
    // its target-radius and distance decisions, Enemy_info, a Model and a Find_VFX with animators, blackboard and tree owner.
    // With nav, the PolyNav agent that walks it along paths (and chases the brain's target).
    public static GameObject Enemy(Vector3 at, bool nav = false, Action<GameObject> extra = null)
    {
        GameObject go = null;
        UnityHost.Batch(() =>
        {
            go = new GameObject("Slime");
            go.tag = "Enemy";
            go.layer = LayerMask.NameToLayer("Enemies");
            go.transform.position = at;
            go.AddComponent<CircleCollider2D>().radius = 0.5f;
            go.AddComponent<TopDownController2D>();
            var model = PlayerSupport.Child(go, "Model");
            model.AddComponent<SpriteRenderer>(); model.AddComponent<Animator>();
            PlayerSupport.Child(go, "Find_VFX").AddComponent<Animator>();
            var health = go.AddComponent<TopDown_custom_health>();
            health.InitialHealth = 100; health.MaximumHealth = 100; health.Model = model;
            go.AddComponent<TopDown_custom_monster>().CharacterType = Character.CharacterTypes.AI;
            go.AddComponent<CharacterMovement>().WalkSpeed = 4f;
            go.AddComponent<CharacterOrientation2D>();
            go.AddComponent<CharacterHandleWeapon>();
            go.AddComponent<CharacterDash2D>();
            go.AddComponent<AIBrain>();
            var radius = go.AddComponent<AIDecisionDetectTargetRadius2D>();
            radius.Radius = 3f; radius.TargetLayer = LayerMask.GetMask("Player"); radius.ObstacleDetection = false;
            var distance = go.AddComponent<AIDecisionDistanceToTarget>();
            distance.Distance = 8f;
            if (nav)
            {
                var agent = go.AddComponent<PolyNavAgent_with_TopDownEngine>();
                agent.maxSpeed = 4f; agent.stoppingDistance = 0.1f;
                agent.isUpdatePath = false;
            }
            go.AddComponent<Enemy_info>();
            go.AddComponent<Blackboard>();
            go.AddComponent<BehaviourTreeOwner>();
            extra?.Invoke(go);
        });
        return go;
    }

    // A tree of the given nodes under one sequencer, run once (or repeated) by the enemy's owner.
    public static BehaviourTree Tree(GameObject enemy, bool repeat, params BTNode[] nodes)
    {
        var bt = ScriptableObject.CreateInstance<BehaviourTree>();
        bt.repeat = repeat;
        bt.primeNode = nodes.Length == 1 ? nodes[0] : new Sequencer().Add(nodes);
        var owner = enemy.GetComponent<BehaviourTreeOwner>();
        owner.behaviour = bt;
        owner.StartBehaviour();
        return (BehaviourTree)owner.graph;
    }

    public static BehaviourTree Run(GameObject enemy, ActionTask task) { return Tree(enemy, false, new ActionNode(task)); }

    // The running copy of the i-th task of a tree (the owner runs a copy of the asset).
    public static T Task<T>(BehaviourTree tree, int index = 0) where T : Task
    {
        var node = tree.primeNode as BTComposite;
        var n = node == null ? tree.primeNode : node.children[index];
        return (T)((n as ActionNode)?.action ?? (Task)((ConditionNode)n).condition);
    }

    public static Variable<T> Var<T>(GameObject enemy, string name, T value)
    {
        var bb = enemy.GetComponent<Blackboard>();
        var v = (Variable<T>)bb.AddVariable(name, typeof(T));
        v.value = value;
        return v;
    }

    public static BBParameter<T> Bind<T>(string name) { return new BBParameter<T> { name = name }; }

    // Checks a condition task the way a condition node would.
    public static bool Check(ConditionTask condition, GameObject enemy)
    {
        return condition.CheckCondition(enemy.transform, enemy.GetComponent<Blackboard>());
    }
}
