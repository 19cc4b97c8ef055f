/*
 * Experience pickups register with the drop manager while active, fly toward a pulling transform
 * in two DOTween legs and grant their exp on arrival. IPullable is the contract a magnet finder
 * uses: set the motion properties, then call Pulled. On enable, a pickup not flagged as mixer may
 * also merge twenty nearby normal pickups into one pooled mixer pickup. Pickups go back to their
 * pool through MMPoolableObject.Destroy.
 */
using DG.Tweening;
using MoreMountains.Tools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public interface IPullable
{
    public void Set_move_properties(float speed, float time, float accel);
    public void Pulled(Transform target);
}

public class Exp_currency : MonoBehaviour, IPullable
{
    public LayerMask target_layer;
    public float exp;
    protected MMPoolableObject poolable;
    protected Transform target;
    public AnimationCurve move_curve;

    protected TrailRenderer trail;
    protected float magnet_speed = 1;
    protected float move_time = 0.5f;
    protected float acceleration = 0.01f;

    protected Bezier_calculator bezier = new Bezier_calculator();
    /// <summary>
    /// Set by the first Pulled call and cleared on each enable, so one pickup starts only one
    /// flight per activation.
    /// </summary>
    protected bool is_pulling;

    public GameObject expArrow; // 화살표 ui
    public bool is_lormevan_exp;
    public bool is_mixer_exp;
    private bool pulled;

    private void Awake()
    {
        trail = GetComponent<TrailRenderer>();
    }

    protected void OnEnable()
    {
        // Clears the trail so a reused pooled pickup does not draw a streak from its previous
        // position.
        trail.Clear();
        poolable = GetComponent<MMPoolableObject>();
        // Without a Player-tagged object, enable stops here with no target, no registration and no
        // merge.
        if (GameObject.FindGameObjectWithTag("Player") == null) return;
        target = GameObject.FindGameObjectWithTag("Player").transform;
        is_pulling = false;

        var level = Infinity_mode_game_manager.instance.current_level;

        // Hides the arrow once the game level reaches 3.
        StartCoroutine(RemoveExpArrow());

        // OnDisable removes the entry again, so the list holds only active pickups.
        Drop_item_manager.instance.dropped_exp_currencies.Add(this);

        #region
        // Pickups flagged as mixer never trigger a merge, so a mixer flagged this way does not
        // start another merge when it enables.
        if (is_mixer_exp) return;
        if (Infinity_mode_game_manager.instance.exp_mixer_currency_pool == null) return;
        // Requests nearby normal pickups with an argument of 10; a merge needs at least 20 in the
        // result and absorbs the first 20.
        var currencies = CombatFomulas.Get_nearest_normal_currencies(10, transform.position);
        if (is_lormevan_exp)
        {
            // Lormevan pickups carry the summed exp of the twenty absorbed pickups, e.g. twenty
            // pickups of 3 exp give one mixer worth 60.
            if (currencies.Count >= 20)
            {
                float exp_sum = 0;
                for (int i = 0; i < 20; i++)
                {
                    exp_sum += currencies[i].exp;
                    // Disabling runs each absorbed pickup's OnDisable, which removes it from the
                    // dropped list.
                    if (currencies[i].gameObject.activeInHierarchy) currencies[i].gameObject.SetActive(false);
                }

                var cur = Infinity_mode_game_manager.instance.exp_mixer_currency_pool.GetPooledGameObject();
                cur.GetComponent<Exp_currency>().exp = exp_sum;
                cur.transform.position = transform.position;
                // Position is set before activation, so the mixer's own OnEnable registers and
                // searches from this spot.
                cur.SetActive(true);
            }
        }
        else
        {
            // The absorbed values are dropped here; the mixer keeps whatever exp its pooled object
            // already holds.
            if (currencies.Count >= 20)
            {
                for (int i = 0; i < 20; i++)
                {
                    if (currencies[i].gameObject.activeInHierarchy) currencies[i].gameObject.SetActive(false);
                }

                var cur = Infinity_mode_game_manager.instance.exp_mixer_currency_pool.GetPooledGameObject();
                cur.transform.position = transform.position;
                cur.SetActive(true);
            }
        }
        #endregion
    }

    private void OnDisable()
    {
        pulled = false;

        expArrow.SetActive(false);
        // Undoes the registration made in OnEnable.
        Drop_item_manager.instance.dropped_exp_currencies.Remove(this);
    }

    private IEnumerator RemoveExpArrow()
    {
        // Polls once per frame until the level reaches 3; a coroutine still waiting stops when the
        // object deactivates.
        while (Infinity_mode_game_manager.instance.current_level < 3)
        {
            yield return null;
        }

        expArrow.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (Infinity_mode_game_manager.instance == null) return;

        // With the addon node of that id active, a pickup touching an Elite_drone grants its exp
        // at once. DOKill cancels any running flight tween so its completion callback cannot grant
        // the exp a second time.
        if(Addon_manager.instance.total_active_nodes_id_list.Contains("ADR_023") && col.gameObject.CompareTag("Elite_drone"))
        {
            transform.DOKill();
            Infinity_mode_game_manager.instance.Gain_exp(exp);
            poolable.Destroy();
            pulled = false;
        }
    }

    public void Set_move_properties(float speed, float time, float accel)
    {
        magnet_speed = speed; move_time = time; acceleration = accel;
    }

    public void Pulled(Transform target)
    {
        // The finder calls this every frame while in range; repeat calls return here.
        if (is_pulling) return;
        is_pulling = true;
        expArrow.SetActive(false);

        pulled = true;

        //오브젝트 이동
        Pulled_move(target);
    }

    public void Pulled_move(Transform target)
    {
        // With int arguments Random.Range excludes the upper bound, so the push-back distance is 2
        // or 3 units only.
        float random_x = Random.Range(2, 4);

        // 타겟의 반대 방향으로 이동할 방향을 계산합니다.
        Vector3 direction = (transform.position - target.transform.position).normalized;

        // 현재 위치에서 방향에 따라 일정 거리만큼 이동한 위치를 계산합니다.
        Vector3 newPositiontoward = transform.position + direction * random_x;

        // DoTween을 사용하여 오브젝트를 새로운 위치로 0.2초 동안 이동시킵니다.
        transform.DOMove(newPositiontoward, 0.2f).onComplete += () =>
        {
            // The second leg aims at the target position read when the first leg ends and does not
            // follow it during its 0.2 s. Exp is granted and the pickup pooled only after both
            // legs, about 0.4 s in total.
            transform.DOMove(target.transform.position, 0.2f).onComplete += () =>
            {
                //경험치 획득
                Infinity_mode_game_manager.instance.Gain_exp(exp);
                poolable.Destroy();
            };
        };
    }

    /// <summary>
    /// Moves along a quadratic Bezier from the current position through a side stopover to the
    /// target, rebuilding the curve every frame from the live positions so it bends toward a moving
    /// target. The curve parameter is timer / move_time; timer grows by deltaTime times a speed
    /// that rises by acceleration each frame, e.g. speed 1 with accel 0.01 reaches 1.5 after 50
    /// frames.
    /// </summary>
    protected IEnumerator Bezier_line_co(Transform target)
    {
        float timer = 0f;

        //곡률
        float stop_curve = Random.value >= 0.5f ? 0.5f : -0.5f;
        Vector2 stopover = bezier.Find_stopover_point(Random.Range(0.1f, 0.2f), transform.position, target.position, stop_curve);
        float speed = magnet_speed;

        while (timer <= move_time)
        {
            List<Vector3> actionPoints = new List<Vector3> { transform.position, stopover, target.position };
            transform.position = bezier.Curve_bezier_point(actionPoints, timer / move_time);
            timer += Time.deltaTime * speed;
            speed += acceleration;
            if (timer > move_time) { timer = move_time; }

            yield return null;
        }
    }
}
