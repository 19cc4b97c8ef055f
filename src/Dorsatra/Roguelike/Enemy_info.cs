/*
 * A per-enemy component that caches the enemy's character, health, movement, sprite and navigation
 * components, and reapplies infinity-mode scaling each time the object is enabled. Awake stores
 * the unscaled health and walk speed. OnEnable resets and revives the character, subscribes
 * Drop_exp to death, then scales health and speed from those stored bases, so enabling again does
 * not compound the scaling. OnDisable removes the death handler and zeroes movement. Drop_exp
 * hands dead enemies to the game manager, while helpers stop weapon fire after a delay and request
 * item drops.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using Newtonsoft.Json.Linq;
using NodeCanvas.Tasks.Actions;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Dorsatra.Roguelike
{
    public class Enemy_info : MonoBehaviour
    {
        public string enemy_id;
        public C_Enemy_DT info;
        public Enemy_tag type;
        public float origin_move_speed;
        public TopDown_custom_character character;
        public Health health;

        public bool is_active_move_action = false;
        public float enemy_hacked_time;
        public Transform model;
        public SpriteRenderer modelSr;
        public PolyNavAgent_with_TopDownEngine navAgent;
        public bool is_scrollable = true;
        public bool is_speed_up = false;
        protected int origin_health;
        protected float initial_move_speed;
        public bool is_hard_boss = false;
        public bool is_hidden_boss = false;
        protected Animator anim;
        public bool isSpawning = false;
        private void Awake()
        {
            character = GetComponent<TopDown_custom_character>();
            health= GetComponent<Health>();
            if (GetComponent<MoreMountains.TopDownEngine.CharacterMovement>() != null)
            {
                
                // initial_move_speed keeps the authored walk speed as the base for scaling;
                // origin_move_speed is later overwritten with the scaled value.
                initial_move_speed = GetComponent<MoreMountains.TopDownEngine.CharacterMovement>().WalkSpeed;
                origin_move_speed = GetComponent<MoreMountains.TopDownEngine.CharacterMovement>().WalkSpeed;
            }
            // Sprite lookup order: a child named Model, then a SpriteRenderer on this object, then
            // the first one found among the children.
            model = transform.Find("Model");
            if (model != null)
            {
                modelSr = model.GetComponent<SpriteRenderer>();
            } else
            {
                SpriteRenderer model_sr = null;
                TryGetComponent(out model_sr);
                if (model_sr == null)
                {
                    modelSr = GetComponentInChildren<SpriteRenderer>();
                }
                else
                {
                    modelSr = model_sr;
                }
            }
            navAgent = GetComponent<PolyNavAgent_with_TopDownEngine>();
            // Needs a Health component; the authored value is stored once so that Reinforce_hp
            // always scales from it.
            origin_health = health.InitialHealth;
            
        }
        private void OnEnable()
        {
            if(character != null && character.ConditionState != null)
            {
                // A reused object keeps its previous state, so the character is reset, and a dead
                // one is revived before play.
                character.Reset();
                if(character.ConditionState.CurrentState == MoreMountains.TopDownEngine.CharacterStates.CharacterConditions.Dead)
                {
                    if(health != null)
                    {
                        health.Revive();
                    }
                }
            }
            if(health != null)
            {
                // Paired with the removal in OnDisable, so each enable period adds one handler.
                health.OnDeath += Drop_exp;
            }
            Reinforce_hp();
            Reinforce_speed();
            // The Animator is looked up on the first enable only; after that, each enable restores
            // normal playback speed.
            if(anim == null)
            {
                anim = GetComponentInChildren<Animator>();
            }
            if(null == anim)
            {
                return;
            }
            anim.speed = 1.0f;
            
            
        }
        private void Start()
        {
            if (transform.Find("ReviveFeedback") != null)
            {
                if (health != null)
                {
                    // Assignment replaces any existing OnRevive handler with the ReviveFeedback
                    // child's PlayFeedbacks.
                    health.OnRevive = transform.Find("ReviveFeedback").GetComponent<MoreMountains.Feedbacks.MMFeedbacks>().PlayFeedbacks;
                }
            }
            
        }
        public void Set_info(C_Enemy_DT enemy)
        {
            info = enemy;
        }
        public void Set_info(C_Enemy_DT enemy, Enemy_tag tag)
        {
            // A null enemy leaves the current id, data and tag unchanged.
            if(enemy == null)
            {
                return;
            }
            info = enemy;
            enemy_id = enemy.F_name;
            type = tag;
        }
        protected void Reinforce_hp()
        {
            if (Infinity_mode_data_manager.Instance != null)
            {
                // Scales from origin_health set in Awake, then sets initial, maximum and current
                // health all to the result.
                int new_health = Infinity_mode_data_manager.Instance.Reinforce_enemy_hp(GetComponent<Enemy_info>(), origin_health);
                health.InitialHealth = new_health;
                health.MaximumHealth = new_health;
                health.SetInitialHealth();
                health.SetHealth(new_health);
            }
        }
        protected void Reinforce_speed()
        {
            if (Infinity_mode_data_manager.Instance != null)
            {
                // Scales from initial_move_speed, so the result does not build on an earlier
                // scaled speed.
                float new_speed = Infinity_mode_data_manager.Instance.Reinforce_enemy_speed(GetComponent<Enemy_info>(), initial_move_speed);  
                CharacterMovement move = GetComponent<CharacterMovement>();
                if(move != null)
                {
                    GetComponent<CharacterMovement>().WalkSpeed = new_speed;
                    this.origin_move_speed = new_speed;
                }
                else
                {
                    Debug.Log("Don't have move script");
                }
            }
        }
        /// <summary>
        /// Linear search over all C_Enemy_DT entities by F_name; returns null when none matches.
        /// </summary>
        protected C_Enemy_DT Return_equal_id_entity()
        {
            for (int i = 0; i < C_Enemy_DT.CountEntities; i++)
            {
                if (C_Enemy_DT.GetEntity(i).F_name.Equals(enemy_id))
                {
                    // equal
                    return C_Enemy_DT.GetEntity(i);
                }
            }
            return null;
        }
        protected void OnDisable()
        {
            if(health != null)
            {
                health.OnDeath -= Drop_exp;
            }
            is_active_move_action = false;
            if(GetComponent<CharacterMovement>() != null)
            {
                GetComponent<CharacterMovement>().SetMovement(Vector3.zero);
            }
            
        }
        protected void Drop_exp()
        {
            TopDown_custom_monster character = GetComponent<TopDown_custom_monster>();
            // The integer Random.Range(1, 19) yields 1 to 18, so an Untagged enemy continues only
            // 1 time in 18, while tagged enemies always continue.
            if(gameObject.CompareTag("Untagged") && Random.Range(1, 19) != 1)
            {
                return;
            }
            // Only a dead character is passed on, and only while an infinity-mode game manager
            // exists.
            if (Infinity_mode_game_manager.instance != null && character.ConditionState.CurrentState == MoreMountains.TopDownEngine.CharacterStates.CharacterConditions.Dead )
            {
                Infinity_mode_game_manager.instance.Destroy_enemy(this);
            }
        }

        public void Shoot_stop_timer()
        {
            StartCoroutine(Shoot_stop_co());
        }
        protected IEnumerator Shoot_stop_co()
        {
            // ForceStop runs 0.1 seconds after the call and needs a CharacterHandleWeapon on this
            // object.
            yield return new WaitForSeconds(0.1f);
            GetComponent<CharacterHandleWeapon>().ForceStop();
        }
        public void Call_drop_item()
        {
            Drop_item_manager.instance.Drop_random_item(transform.position, gameObject);
        }
    }
}
