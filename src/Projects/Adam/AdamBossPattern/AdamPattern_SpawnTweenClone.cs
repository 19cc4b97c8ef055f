/*
 * Moves a preset clone object to this boss's position and activates it, hands the boss's current
 * AI target to the clone's TweenCopyWhirlwind if it has one, and sets the blackboard flag that the
 * clone is out.
 */
using MoreMountains.Tools;
using NodeCanvas.Framework;
using UnityEngine;

public class AdamPattern_SpawnTweenClone : MMMonoBehaviour
{
    [MMInspectorGroup("직렬화", true, 50)]
    [Tooltip("쌍둥이 클론")]
    public GameObject TweenClone;

    private AIBrain ai_brain;
    private Blackboard blackboard;
    const string is_Tween_Spawned = "Is_Tween_Spawned";
    
    void Start()
    {
        // Both lookups happen here, so SpawnTweenClone must not be called before Start.
        ai_brain = GetComponent<AIBrain>();
        blackboard = GetComponent<Blackboard>();
    }

    public void SpawnTweenClone()
    {
        TweenCopyWhirlwind tweenScripts = TweenClone.gameObject.GetComponent<TweenCopyWhirlwind>();
        
        if (tweenScripts != null)
        {
            tweenScripts.target_transform = ai_brain.Target;
        }
        
        TweenClone.transform.position = transform.position;
        TweenClone.SetActive(true); 
        
        blackboard.SetVariableValue(is_Tween_Spawned, true);

    }
}
