/*
 * Boss skill set in which each public pattern method fires one attack: a fireball burst, a
 * rain-fire weapon, a bullet circle, a hell-flame area hit, gate summons, or the two-step chaos
 * rain. Gates and rain spots are placed inside the Fence object's Spawn_area collider, inset by an
 * offset, or around the Player when no fence is found. Show_rain_spawn_point has to run before
 * Rain_of_chaos, since it stores the point the rain reuses.
 */
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using System.Collections;
using UnityEngine;

public class Warlock_skills : CharacterAbility
{
    [Header("기본정보")]
    public Health health;

    [Space(10), Header("파이어볼")]
    public Warlock_normal_weapon normal_weapon;
    public int normalShootAmounts = 8;
    /// <summary>
    /// One cached wait shared by every burst; with 8 shots the last fires about 2.3 s after the
    /// first.
    /// </summary>
    WaitForSeconds firballInterval = new WaitForSeconds(0.33f);

    [Space(10), Header("원혼내리기")]
    public Warlock_rain_fire_weapon rain_fire_weapon_script;

    [Space(10), Header("황천의 문")]
    public MMSimpleObjectPooler otherworld_gate_pool;
    [MMVector("Min", "Max")]
    public Vector2 spawn_interval = new Vector2(1, 1.5f);
    /// <summary>
    /// Inset from each edge of the spawn area, in world units.
    /// </summary>
    public float otherworld_offset = 10;
    public int otherworld_spawn_count;
    /// <summary>
    /// Found by tag and cached; while it stays null the lookup repeats on each call.
    /// </summary>
    protected GameObject fence;
    protected Coroutine spawn_door_coroutine; //코루틴 추적 변수

    [Space(10), Header("심연파동")]
    public BulletPro.BulletEmitter circle_emitter_script;

    [Space(10), Header("지옥불길")]
    public GameObject hell_flame_vfx;
    public Range_damager hell_flame_range;

    [Space(10), Header("혼돈의 비")]
    public MMSimpleObjectPooler rain_pool;
    public MMSimpleObjectPooler rain_warning_ui;
    public float rain_offset = 10;
    protected Coroutine rain_coroutine;
    protected Vector3 rain_spawn_point;

    protected override void Initialization()
    {
        base.Initialization();
    }

    protected override void Start()
    {
        base.Start();
    }

    public void Circle_pattern()
    {
        circle_emitter_script.Play(BulletPro.PlayOptions.RootAndSubEmitters);
    }

    public void Rain_fire_pattern()
    {
        rain_fire_weapon_script.WeaponUse();
    }

    public void Normal_pattern()
    {
        // Each call starts another burst that runs alongside any burst already firing.
        StartCoroutine(ShootNormalFireball());
    }
    public IEnumerator ShootNormalFireball()
    {
        for (int i = 0; i < normalShootAmounts; i++)
        {
            normal_weapon.WeaponUse();
            yield return firballInterval;
        }
    }

    public void Door_of_otherworld()
    {
        // A new call overwrites the handle, so OnDisable stops only the latest gate sequence.
        spawn_door_coroutine = StartCoroutine(Door_of_otherworld_coroutine());
    }

    protected IEnumerator Door_of_otherworld_coroutine()
    {
        if (fence == null) fence = GameObject.FindGameObjectWithTag("Fence");
        if (fence != null)
        {
            var range = fence.transform.Find("Spawn_area").GetComponent<CircleCollider2D>();
            for (int i = 0; i < otherworld_spawn_count; i++)
            {
                // A random point in the collider's bounding box, inset by otherworld_offset, e.g.
                // bounds x −20..20 with offset 10 gives x in −10..10. The bounds are the box
                // around the circle, so points can land outside the circle near the corners.
                Vector3 spawn_point = new Vector3(Random.Range(range.bounds.min.x + otherworld_offset, range.bounds.max.x - otherworld_offset), Random.Range(range.bounds.min.y + otherworld_offset, range.bounds.max.y - otherworld_offset), 0);
                var pooled_gate = otherworld_gate_pool.GetPooledGameObject();
                pooled_gate.transform.position = spawn_point;
                pooled_gate.SetActive(true);
                // Waits a random min–max interval before placing the next gate.
                yield return new WaitForSeconds(Random.Range(spawn_interval.x, spawn_interval.y));
            }
        }
        else
        {
            Transform player = GameObject.FindGameObjectWithTag("Player").transform;
            for (int i = 0; i < otherworld_spawn_count; i++)
            {
                // Normalizing puts the direction on the unit circle, so gates land in a ring 7–10
                // units from the player rather than anywhere inside it.
                Vector2 random_pos = UnityEngine.Random.insideUnitCircle.normalized * UnityEngine.Random.Range(7f, 10f); // 원 안에 있는 위치 얻기
                Vector3 spawn_point = player.position + (Vector3)random_pos;
                var pooled_gate = otherworld_gate_pool.GetPooledGameObject();
                pooled_gate.transform.position = spawn_point;
                pooled_gate.SetActive(true);
                yield return new WaitForSeconds(Random.Range(spawn_interval.x, spawn_interval.y));
            }
        }
    }

    public void Hell_flame()
    {
        if (hell_flame_vfx != null) hell_flame_vfx.GetComponent<ParticleSystem>().Play();
        hell_flame_range.Damage();
    }

    public void Show_rain_spawn_point()
    {
        if (fence == null) fence = GameObject.FindGameObjectWithTag("Fence");
        if (fence != null)
        {
            var range = fence.transform.Find("Spawn_area").GetComponent<Collider2D>();
            // Same inset placement as the gates, but using rain_offset.
            rain_spawn_point = new Vector3(Random.Range(range.bounds.min.x + rain_offset, range.bounds.max.x - rain_offset), Random.Range(range.bounds.min.y + rain_offset, range.bounds.max.y - rain_offset), 0);
        }
        else
        {
            Transform player = GameObject.FindGameObjectWithTag("Player").transform;
            // Ring radius runs from 7 up to otherworld_offset, the gate inset value; with the
            // default 10 that is 7–10 units.
            Vector2 random_pos = UnityEngine.Random.insideUnitCircle.normalized * UnityEngine.Random.Range(7, otherworld_offset); // 원 안에 있는 위치 얻기
            rain_spawn_point = player.position + (Vector3)random_pos;
        }

        // The warning marks the stored point where Rain_of_chaos later spawns.
        var warning = rain_warning_ui.GetPooledGameObject();
        warning.transform.position = rain_spawn_point;
        warning.SetActive(true);
    }

    public void Rain_of_chaos()
    {
        // Uses the last point stored by Show_rain_spawn_point; before any call that point is the
        // zero vector.
        var rain = rain_pool.GetPooledGameObject();
        rain.transform.position = rain_spawn_point;
        rain.SetActive(true);
    }

    public override void ProcessAbility()
    {
        base.ProcessAbility();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Disabling only this component does not stop its coroutines, so the gate sequence is
        // stopped here explicitly.
        if (spawn_door_coroutine != null) StopCoroutine(spawn_door_coroutine);
        if (rain_coroutine != null) StopCoroutine(rain_coroutine);
    }
}
