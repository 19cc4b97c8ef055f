using System;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Framework;
using UnityEngine;

// The example's Parasol run (no waves) with its player placed for the case and enemies taken from the run's pools; behaviour
// trees put together in code (the graphs are editor assets) and run by the enemy's BehaviourTreeOwner each frame.
public static class EnemySupport
{
    /// <summary>
    /// Set by World; each call replaces it with the new run's character.
    /// </summary>
    public static TopDown_custom_myCharacter Player;

    public static void World(Vector3 playerAt, string map = "Parasol")
    {
        TestWorld.Run(map);
        Player = TopDown_custom_myCharacter.instance;
        Player.transform.position = playerAt;
        // One frame so the scene picks up the moved player before a case starts.
        UnityHost.Step();
    }

    // An enemy from the run's pool of that name, brought out at the spot as a wave brings it out (extra: what the case puts on it
    // first). Its tree drives it here, not its chasing brain or path loop; it sees the player within 3 and walks on nav paths
    // only where the case asks (nav).
    public static GameObject Enemy(Vector3 at, bool nav = false, Action<GameObject> extra = null, string name = "Normal_slime")
    {
        // The pool is found by name, for example "Normal_slime_pool"; an unknown name makes Find
        // return null and the GetComponent call throws.
        var go = Infinity_mode_game_manager.instance.transform.Find(name + "_pool").GetComponent<EnemySimpleObjectPooler>().GetPooledGameObject();
        go.transform.position = at;
        var agent = go.GetComponent<PolyNavAgent_with_TopDownEngine>();
        // These settings come before SetActive, so extra's components and the path setting are
        // already in place when the enemy's OnEnable runs.
        agent.isUpdatePath = false;
        extra?.Invoke(go);
        go.SetActive(true);
        // Radius 3 and speed 4 are the numbers the expected positions in the movement cases rest
        // on.
        go.GetComponent<AIBrain>().BrainActive = false;
        go.GetComponent<AIDecisionDetectTargetRadius2D>().Radius = 3f;
        go.GetComponent<CharacterMovement>().WalkSpeed = 4f;
        agent.maxSpeed = 4f; agent.stoppingDistance = 0.1f; agent.enabled = nav;
        return go;
    }

    // A tree of the given nodes under one sequencer, run once (or repeated) by the enemy's owner.
    public static BehaviourTree Tree(GameObject enemy, bool repeat, params BTNode[] nodes)
    {
        var bt = ScriptableObject.CreateInstance<BehaviourTree>();
        bt.repeat = repeat;
        // A single node becomes the root itself; Task<T> handles both shapes.
        bt.primeNode = nodes.Length == 1 ? nodes[0] : new Sequencer().Add(nodes);
        var owner = enemy.GetComponent<BehaviourTreeOwner>();
        owner.behaviour = bt;
        owner.StartBehaviour();
        // Returns the owner's running copy, not bt; assertions and Task<T> must read this one.
        return (BehaviourTree)owner.graph;
    }

    public static BehaviourTree Run(GameObject enemy, ActionTask task) { return Tree(enemy, false, new ActionNode(task)); }

    // The running copy of the i-th task of a tree (the owner runs a copy of the asset).
    public static T Task<T>(BehaviourTree tree, int index = 0) where T : Task
    {
        var node = tree.primeNode as BTComposite;
        // When the root is not a composite, index is ignored.
        var n = node == null ? tree.primeNode : node.children[index];
        // Any node that is neither an action node nor a condition node throws InvalidCastException
        // here.
        return (T)((n as ActionNode)?.action ?? (Task)((ConditionNode)n).condition);
    }

    public static Variable<T> Var<T>(GameObject enemy, string name, T value)
    {
        var bb = enemy.GetComponent<Blackboard>();
        var v = (Variable<T>)bb.AddVariable(name, typeof(T));
        v.value = value;
        return v;
    }

    /// <summary>
    /// Bound by name only, to a variable that Var put on the enemy's blackboard.
    /// </summary>
    public static BBParameter<T> Bind<T>(string name) { return new BBParameter<T> { name = name }; }

    // Checks a condition task the way a condition node would.
    public static bool Check(ConditionTask condition, GameObject enemy)
    {
        return condition.CheckCondition(enemy.transform, enemy.GetComponent<Blackboard>());
    }
}
