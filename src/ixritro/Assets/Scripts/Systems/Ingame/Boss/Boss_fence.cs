/*
 * Fence raised around a boss fight. Init stores the boss and starts a fade-in. Unless is_permanent
 * is set, it also waits for the boss to reach the Dead condition, fades out and deactivates
 * itself. On scroll maps, meaning no Closed_map_game_manager is present, enabling the fence
 * shrinks the navigation area to the area box collider around the player, and disabling it
 * restores the manager's original size. Init needs the object to be active already, because it
 * starts coroutines on it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss_fence : MonoBehaviour
{
    public MoreMountains.TopDownEngine.Character boss_char;
    protected PolyNav.PolyNavObstacle[] obstacles;
    public float obstacle_retention_time = 60;
    public float spawn_time = 1f;
    public float glow_color_intensity = 10f;
    public float glitch_amount = 4f;
    public bool is_permanent;
    public GameObject area;
    public Vector2 fence_range;

    protected void Awake()
    {
        // Cached once here; OnDisable loops over this array.
        obstacles = GetComponentsInChildren<PolyNav.PolyNavObstacle>();
    }

  
    protected virtual void OnEnable()
    {
        var player = GameObject.FindGameObjectWithTag("Player");
        
         // spawn 시 맵 데이터 업데이트
        if(FindObjectOfType<Closed_map_game_manager>()==null&&area!=null&&area.GetComponent<BoxCollider2D>()!=null){
            // Kept off while the fence holds the nav at the arena size; OnDisable switches it back
            // on.
            Scroll_map_manager.instance.is_update=false;

            Scroll_map_manager.instance.Set_nav_size(area.GetComponent<BoxCollider2D>().size);

            // Centres the resized nav area on the player before rebuilding it.
            Scroll_map_manager.instance.poly_nav.transform.position=player.transform.position;
            Scroll_map_manager.instance.Update_nav();
        }
    }

     protected IEnumerator Fence_life_coroutine()
     {
         float timer = 0f;
        
        // The boss character's condition state can still be null right after Init, so this waits
        // until it exists.
        while(boss_char.ConditionState ==null)
        {
            yield return null;
        }

        while (boss_char.ConditionState.CurrentState!=MoreMountains.TopDownEngine.CharacterStates.CharacterConditions.Dead)
        {
            timer += Time.deltaTime;
            yield return null;
        }

        // Yielding the nested coroutine makes deactivation wait until the fade-out has finished.
        yield return StartCoroutine(Fence_despawn_direction_co());
        gameObject.SetActive(false);
    }

    public void Init(MoreMountains.TopDownEngine.Character character)
    {
        boss_char = character;
        Fence_spawn_direction();
        // Permanent fences never start the life coroutine, so they stay until something else
        // disables them.
        if(!is_permanent)
            StartCoroutine(Fence_life_coroutine());
    }

    protected virtual void OnDisable()
    {
        for (int i = 0; i < obstacles.Length; ++i)
        {
            obstacles[i].enabled = true;
        }

        // updating nav for enemy AI pathfinding
        if(FindObjectOfType<Closed_map_game_manager>()==null){
            // If the scroll map manager is gone, this returns early and the nav is left unchanged.
            if(Scroll_map_manager.instance==null){
                return;
            }

            Scroll_map_manager.instance.Set_nav_size(Scroll_map_manager.instance.original_size);
            Scroll_map_manager.instance.is_update=true;
        }
    }

    /// <summary>
    /// Overridable hook; the base body is empty.
    /// </summary>
    protected virtual void On_over_retention_time()
    { }

    protected void Fence_spawn_direction()
    {
        StartCoroutine(Fence_spawn_direction_co());
    }

    protected IEnumerator Fence_spawn_direction_co()
    {
        SpriteRenderer[] model_srs = GetComponentsInChildren<SpriteRenderer>();
        float timer = 0f;

        while(timer<spawn_time)
        {
            for (int i = 0; i < model_srs.Length; i++)
            {
                // Fade-in: alpha goes from 0 to 1 while glitch and glow go from their configured
                // amounts down to 0, using the same timer ratio as Breakable_obstacle.
                model_srs[i].material.SetColor("Main Color", new Color(1f, 1f, 1f, Mathf.Lerp(0, 1, timer/spawn_time)));
                model_srs[i].material.SetFloat("_GlitchAmount", Mathf.Lerp(glitch_amount, 0f, timer/spawn_time));
                model_srs[i].material.SetFloat("_Glow", Mathf.Lerp(glow_color_intensity, 0f, timer/spawn_time));
            }
            timer += Time.deltaTime;
            yield return null;
        }   
    }

    protected IEnumerator Fence_despawn_direction_co()
    {
        SpriteRenderer[] model_srs = GetComponentsInChildren<SpriteRenderer>();
        float timer = 0f;

        while(timer<spawn_time)
        {
            for (int i = 0; i < model_srs.Length; i++)
            {
                // Fade-out mirrors the fade-in: alpha goes from 1 to 0 while glitch and glow rise
                // back to their configured amounts over spawn_time.
                model_srs[i].material.SetColor("Main Color", new Color(1f, 1f, 1f, Mathf.Lerp(1, 0, timer/spawn_time)));
                model_srs[i].material.SetFloat("_GlitchAmount", Mathf.Lerp(0f, glitch_amount, timer/spawn_time));
                model_srs[i].material.SetFloat("_Glow", Mathf.Lerp(0f, glow_color_intensity, timer/spawn_time));
            }
            timer += Time.deltaTime;
            yield return null;
        }   
    }
}
