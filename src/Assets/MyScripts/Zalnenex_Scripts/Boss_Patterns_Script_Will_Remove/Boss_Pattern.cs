/*
 * Base component for boss attack patterns. Start calls Init, which caches this boss's AI brain,
 * dash, navigation agent, movement and face-to-target components. Subclasses call Action_Dash to
 * restart a dash with new settings and Target_Info_Init to cache the brain's target components.
 * Update runs test_logic once when testing is switched on in the inspector.
 */
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Dorsatra.Roguelike;

public class Boss_Pattern : MMMonoBehaviour
{
    [MMInspectorGroup("Testing Options", true, 1)]
    public bool testing;

    protected AIBrain ai_brain;
    protected CharacterDash2D dash_component;
    protected PolyNavAgent_with_TopDownEngine nav_agent;
    protected Health target_health;
    protected Face_to_target_2D face_To_Target_2D;
    protected CharacterMovement my_movement;

    protected Character target_character;
    protected Transform target_transform;
    protected CharacterDash2D target_dash;

    protected System.Action test_logic;

    protected virtual void Start()
    {
        Init();
    }

    protected virtual void Update()
    {
        if (testing)
        {
            // If no test logic is assigned, testing stays true and this check repeats every frame
            // until one is set.
            if (test_logic == null)
                return;

            test_logic();
            // Clearing the flag makes each inspector toggle run test_logic exactly once.
            testing = false;
        }
    }

    protected void Init()
    {
        ai_brain = GetComponent<AIBrain>();
        dash_component = GetComponent<CharacterDash2D>();
        nav_agent = GetComponent<PolyNavAgent_with_TopDownEngine>();

        face_To_Target_2D = GetComponent<Face_to_target_2D>();

        // The fallback component goes into the same field, so
        // Face_To_Target2D_With_CustomCharacterOrientation2D must derive from Face_to_target_2D.
        if(null == face_To_Target_2D)
        {
            face_To_Target_2D = GetComponent<Face_To_Target2D_With_CustomCharacterOrientation2D>();
        }

        my_movement = GetComponent<CharacterMovement>();
    }

    protected void Action_Dash(Vector3 dir, AnimationCurve curve, float distance, float speed, bool fix_face)
    {
        // If either component is missing, the dash request is dropped without any effect.
        if(null == dash_component || null == face_To_Target_2D)
        {
            return;
        }

        // Stopping first lets a new dash replace one that is still running. The speed argument is
        // stored as DashDuration.
        dash_component.DashStop();
        face_To_Target_2D.is_fix_face = fix_face;

        dash_component.DashDirection = dir;
        dash_component.DashCurve = curve;
        dash_component.DashDistance = distance;
        dash_component.DashDuration = speed;
        dash_component.DashStart();
    }

    protected void Target_Info_Init()
    {
        // Each field is filled only while it is null. If the brain later switches targets, these
        // fields keep pointing at the first target's components, and ai_brain.Target must be set
        // on the first call.
        if (target_transform == null)
        {
            target_transform = ai_brain.Target.gameObject.transform;
        }

        if (target_character == null)
        {
            target_character = ai_brain.Target.gameObject.GetComponent<Character>();
        }

        if (target_dash == null)
        {
            target_dash = ai_brain.Target.gameObject.GetComponent<CharacterDash2D>();
        }

        if (target_health == null)
        {
            target_health = ai_brain.Target.gameObject.GetComponent<Health>();
        }
    }
}
