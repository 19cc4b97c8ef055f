/*
 * Runs a hopping enemy that explodes near the player. OnEnable picks the player as target, finds
 * the mine pool and starts a hop loop that moves the sprite and the collider offset up and down.
 * When FixedUpdate finds the target within check_range, Boom starts a red warning flash and a
 * fuse; once the fuse ends, Boom_coroutine plays the blast feedback and kills the frog through its
 * Health. Just_boom does the area damage and, if enabled, scatters pooled mines. The is_boom and
 * is_jumping flags are shared by these coroutines, and OnDisable resets them so a pooled frog
 * starts fresh on its next enable.
 */
using System.Collections;
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;

public class Boom_frog_attack : MMMonoBehaviour
{
    [MMInspectorGroup("기본정보", true, 10)]
    protected Health health;

    protected Character character;
    protected PolyNavAgent_with_TopDownEngine nav_agent;
    public SpriteRenderer model;
    public GameObject shadow;
    protected Material model_mat;
    protected Collider2D col;

    /// <summary>
    /// The hop loop runs while this is true; Boom_coroutine clears it and OnDisable sets it back.
    /// </summary>
    protected bool is_jumping = true;

    /// <summary>
    /// Once set, FixedUpdate stops checking distance, so the fuse starts only once per life; it is
    /// cleared in OnDisable.
    /// </summary>
    protected bool is_boom = false;

    /// <summary>
    /// Assigned on the first enable only and kept across later enables.
    /// </summary>
    protected Transform target;

    public float jump_power = 1.5f;

    public float check_range = 3f;
    public float boom_delay = 0.5f;
    public float boom_range = 2.5f;
    public int damage_to_player = 10;
    public int damage_to_enemies;
    public Vector2 boom_range_offset = new(0f, 0.5f);
    public float invincibility = 1f;
    public int twinkle_count = 3;
    /// <summary>
    /// The first flash cycle lasts boom_delay * twinkle_time_ratio and each later one half as long;
    /// with 0.5, 0.5 and 3 flashes that gives 0.25, 0.125 and 0.0625 s, or 0.4375 s in all, so the
    /// flashes finish just before the 0.5 s fuse ends.
    /// </summary>
    public float twinkle_time_ratio = 0.5f;
    /// <summary>
    /// Delay between starting the blast feedback and mines and running the damage query.
    /// </summary>
    public float boom_damage_interval_time = 0.01f;

    public LayerMask target_layer;

    protected int current_jump_count = 0;

    public MMFeedbacks boom_feedback;

    private WaitForSeconds boomUiDelay = new(0.2f);
    public GameObject WarningRange_ui;
    public GameObject JustBombRange_ui;

    /// <summary>
    /// Resting height of the sprite; hops are measured from it, and OnDisable puts the sprite back
    /// to it.
    /// </summary>
    protected float origin_local_y = 0f;


    public MMFeedbacks twinkleFeedback;
    /// <summary>
    /// Set when the warning flash starts and cleared only in OnDisable; while it is set, Just_boom
    /// skips its own range popup.
    /// </summary>
    private bool isTwinkling;
    private WaitForSeconds mineTerm = new(0.2f);

    [MMInspectorGroup("펑펑구리 전용", true, 11)]
    public bool is_spread_mine = false;
    public MMSimpleObjectPooler mine_pool;
    public int spread_mine_count = 3;
    public Vector2 spread_offset_range = new(0.5f, 2f);
    public float mine_spread_time = 0.5f;
    public float mine_spread_power = 3f;
    public MMFeedbacks mineSpawnFeedback;

    public ParticleSystem boom_particle;

    protected virtual void Awake()
    {
        health = GetComponent<Health>();
        character = GetComponent<Character>();
        nav_agent = GetComponent<PolyNavAgent_with_TopDownEngine>();
        // Reading .material gives this renderer its own material instance, so the hit-effect
        // values set below tint only this frog.
        model_mat = model.material;
        col = GetComponent<Collider2D>();
        origin_local_y = model.transform.localPosition.y;
    }

    protected virtual void OnEnable()
    {
        shadow.SetActive(true);


        if (target == null)
        {
            target = TopDown_custom_myCharacter.instance.transform;
        }

        if (mine_pool == null)
        {
            mine_pool = GlobalPoolManager.instance.ReturnPool("Frog_mine_pool");
        }

        model.color = Color.white;

        // Unity stops coroutines when the object is disabled, so the hop loop has to be started
        // again on every enable.
        StartCoroutine(Jump_coroutine());
    }

    protected void FixedUpdate()
    {
        if (is_boom)
        {
            return;
        }

        if (Vector3.Distance(target.position, transform.position) < check_range)
        {
            Boom();
            is_boom = true;
        }
    }

    public virtual void Add_jump_count()
    {
        current_jump_count++;
    }

    public virtual void Boom()
    {
        StartCoroutine(Twinkle());
        StartCoroutine(Boom_coroutine());
    }


    /// <summary>
    /// Each cycle rises over 0.5 s and drops over 0.067 s. The Frozen check runs only between hops,
    /// so a freeze pauses the loop before the next hop starts, not in the middle of one.
    /// </summary>
    protected IEnumerator Jump_coroutine()
    {
        Animator anim = model.GetComponent<Animator>();

        while (is_jumping)
        {

            if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen)
            {
                yield return null;
                continue;
            }


            anim.SetBool("Jumping", true); //점프 애니메이션



            model.transform.DOLocalMoveY(origin_local_y + jump_power, 0.5f);


            // Moves the collider offset along with the sprite tween so the hit area follows the
            // frog in the air.
            StartCoroutine(Collider_jump_co(origin_local_y + jump_power, 0.5f));
            yield return new WaitForSeconds(0.5f);

            anim.SetBool("Jumping", false); //하락 애니메이션

            model.transform.DOLocalMoveY(origin_local_y, 0.067f);

            StartCoroutine(Collider_jump_co(origin_local_y, 0.067f));
            yield return new WaitForSeconds(0.067f);
        }
    }

    protected IEnumerator Collider_jump_co(float y_pos, float jump_time)
    {
        // Interpolates from the offset read at the start; the loop stops once timer reaches
        // jump_time, so the last value set is the one from the frame before.
        for (float timer = 0, origin_y = col.offset.y; timer < jump_time; timer += Time.deltaTime)
        {
            col.offset = new Vector3(col.offset.x, Mathf.Lerp(origin_y, y_pos, timer / jump_time));
            yield return null;
        }
    }

    /// <summary>
    /// Shows the warning range and flashes the sprite red twinkle_count times, with each flash half
    /// as long as the one before.
    /// </summary>
    protected IEnumerator Twinkle()
    {
        if (WarningRange_ui != null)
        {
            WarningRange_ui.SetActive(true);
        }

        float twinkle_time = boom_delay * twinkle_time_ratio;

        isTwinkling = true;

        for (int count = 0; count < twinkle_count;)
        {
            if (!GameManager.Instance.Paused)
            {
                twinkleFeedback?.PlayFeedbacks();
            }
            
            if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen)
            {
                yield return null;
                continue;
            }

            model_mat.SetColor("_HitEffectColor", Color.red);
            model_mat.SetFloat("_HitEffectBlend", 0.8f);
            // Red for 30% of the cycle, then clear for the other 70%.
            yield return new WaitForSeconds(twinkle_time * 0.3f);
            model_mat.SetFloat("_HitEffectBlend", 0);
            yield return new WaitForSeconds(twinkle_time * 0.7f);

            twinkle_time *= 0.5f;

            count++;
        }

        if (WarningRange_ui != null)
        {
            WarningRange_ui.SetActive(false);
        }


        yield return null;
    }


    /// <summary>
    /// Stops movement and hopping, then counts the fuse only on frames where the frog is not
    /// Frozen, so freezing it lengthens the fuse.
    /// </summary>
    protected virtual IEnumerator Boom_coroutine()
    {
        is_boom = true;

        nav_agent.isCanMove = false;
        is_jumping = false;


        for (float timer = 0f; timer < boom_delay;)
        {
            yield return null;
            if (character.ConditionState.CurrentState != CharacterStates.CharacterConditions.Frozen)
            {
                timer += Time.deltaTime;
            }
        }

        // A frog killed during the fuse skips the feedback and the second Kill call.
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
        {
            yield break;
        }

        boom_feedback?.PlayFeedbacks();
        health.Kill();
    }

    public virtual void Just_boom()
    {
        StartCoroutine(Just_boom_coroutine());
    }

    IEnumerator JustBoomRangePopUp()
    {
        if (JustBombRange_ui != null)
        {
            JustBombRange_ui.SetActive(true);
        }

        yield return boomUiDelay;

        if (JustBombRange_ui != null)
        {
            JustBombRange_ui.SetActive(false);
        }
    }
    
    private IEnumerator Just_boom_coroutine()
    {
        // Marks the frog as exploded so FixedUpdate cannot start a fuse afterwards.
        is_boom = true;

        // The popup appears only if the warning flash never ran.
        if (!isTwinkling)
        {
            StartCoroutine(JustBoomRangePopUp());
        }


        boom_feedback?.PlayFeedbacks();

        if (is_spread_mine)
        {
            Spread_mines();
        }


        yield return new WaitForSeconds(boom_damage_interval_time);

        


        // The circle is centred at position plus boom_range_offset, while OnDrawGizmos draws it
        // without the offset.
        Collider2D[] hits = Physics2D.OverlapCircleAll((Vector2)transform.position + boom_range_offset, boom_range, target_layer);

        for (int i = 0; i < hits.Length; i++)
        {
            Health cache_hit = hits[i].GetComponent<Health>();
            Character cache_character = hits[i].GetComponent<Character>();

            // Hits need both Health and Character; other colliders on target_layer are skipped.
            if (cache_hit != null && cache_character != null)
            {
                float cache_invincibility = invincibility;
                if (cache_character.CharacterType == Character.CharacterTypes.Player)

                {
                    cache_hit.Damage(damage_to_player, gameObject, 0f, invincibility, Vector3.zero);
                }
                else
                {
                    // Non-player characters take damage with zero invincibility, so overlapping
                    // blasts can all hit them.
                    cache_invincibility = 0f;
                    cache_hit.Damage(damage_to_enemies, gameObject, 0f, cache_invincibility, Vector3.zero);
                }
            }

        }
    }



    /// <summary>
    /// Plays the mine sound 0.2 s after the mines are thrown.
    /// </summary>
    public IEnumerator OnMineSpawnSound()
    {
        yield return mineTerm;
        MasterAudio.PlaySoundAndForget("APO_mushroomExplosion");

    }
    /// <summary>
    /// Does nothing without a pool. Otherwise it throws spread_mine_count mines from the frog's
    /// position to random points around it.
    /// </summary>
    protected void Spread_mines()
    {
        if (mine_pool == null)
        {
            return;
        }

        StartCoroutine(OnMineSpawnSound());

        for (int i = 0; i < spread_mine_count; i++)
        {
            GameObject cache_object = mine_pool.GetPooledGameObject();
            // A random unit direction times boom_range, plus the same random amount on both x and
            // y. For example, direction (1,0), boom_range 2.5 and a random value of 1 give (3.5,
            // 1).
            Vector2 spread = Random.insideUnitCircle.normalized * boom_range + Vector2.one * Random.Range(spread_offset_range.x, spread_offset_range.y);
            Vector2 targetPos = (Vector2)transform.position + spread;
            Explosion_object exp_object = cache_object.GetComponent<Explosion_object>();
            // The mine's ready time and its pool lifetime both equal the flight time.
            exp_object.boom_ready_time = mine_spread_time;
            exp_object.poolable.LifeTime = mine_spread_time;
            cache_object.transform.position = transform.position;
            cache_object.SetActive(true);

            

            // Arcs the mine from the frog to targetPos in one jump and turns its shadow on when it
            // lands.
            cache_object.transform.DOJump(targetPos, mine_spread_power, 1, mine_spread_time).onComplete += 
                () =>
                {
                    exp_object.shadow.SetActive(true);
                };
        }
    }



    /// <summary>
    /// Undoes any state a finished explosion left behind, so a pooled frog hops again on its next
    /// enable.
    /// </summary>
    protected void OnDisable()
    {
        isTwinkling = false;
        
        if (WarningRange_ui != null)
        {
            WarningRange_ui.SetActive(false);
        }
        
        if (JustBombRange_ui != null)
        {
            JustBombRange_ui.SetActive(false);
        }
        
        is_jumping = true;
        is_boom = false;
        model.transform.localPosition = model.transform.localPosition.MMSetY(origin_local_y);

        nav_agent.isCanMove = true;

        model_mat.SetFloat("_HitEffectBlend", 0);
    }

    public void Shadow_active(bool active)
    {
        shadow.SetActive(active);
    }

    private void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, boom_range);
    }

    /// <summary>
    /// Turns the sprite redder as health drops. value is the fraction of health lost, so max 100
    /// and current 40 give 0.6, and 0.6 × 1.5 = 0.9 toward red; Color.Lerp clamps, so the sprite is
    /// fully red at two thirds lost.
    /// </summary>
    public void Color_change_by_hp()
    {
        float value = (float)(health.CurrentHealth - health.MaximumHealth) / health.MaximumHealth;
        value = Mathf.Abs(value);
        model.color = Color.Lerp(Color.white, Color.red, value * 1.5f);
    }
}
