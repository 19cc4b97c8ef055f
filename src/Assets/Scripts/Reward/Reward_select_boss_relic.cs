/*
 * Boss chest reward. When enabled it moves to a valid position and starts a 5-second timer, after
 * which it tweens to the player's position over one second. Picking it does nothing while the game
 * manager is unfreezing. Otherwise it plays a sound, asks the infinity manager to show the boss
 * relics and, if is_boss_relic is set, drops experience pickups.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;

public class Reward_select_boss_relic : Reward_base
{
    [SerializeField]
    public int boss_exp_count = 30;
    public float boss_exp_drop_term = 0.03f;

    WaitForSeconds boss_exp_wfs;
    public List<CircleCollider2D> drop_currencies = new List<CircleCollider2D>();

    public bool is_boss_relic;
    float teleportTime = 5f;
    float timer;

    private void Awake()
    {
        // Built once in Awake, so changing boss_exp_drop_term later does not change the interval.
        boss_exp_wfs = new WaitForSeconds(boss_exp_drop_term);
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        Vector3 valid_position = CombatFomulas.Get_valid_pos(transform.position);

        transform.position = valid_position;

        StartCoroutine(Teleport());
    }

    private void OnDisable()
    {
        // Reset so a re-enabled instance waits the full teleportTime again.
        timer = 0;
    }

    private IEnumerator Teleport()
    {
        while (timer <= teleportTime)
        {
            yield return null;
            timer += Time.deltaTime;
        }
        timer = 0;
        // The target is captured now, so the tween does not follow the player if they move during
        // that second.
        transform.DOMove(TopDown_custom_myCharacter.instance.transform.position, 1);
    }

    protected override void Pick(GameObject picker)
    {
        if ((MMPersistentSingleton<GameManager>.Instance as Roguelike_gameManager).Is_unfreezing)
        {
            return;
        }

        MasterAudio.PlaySoundAndForget("OpenChest");


        if (Infinity_mode_game_manager.instance != null)
        {
            Infinity_mode_game_manager.instance.Show_boss_relics();
        }

        if (is_boss_relic)
        {
            StartCoroutine(Drop_boss_exp());
        }
    }

    private IEnumerator Drop_boss_exp()
    {
        yield return new WaitForSeconds(1f);
        // For example, 30 drops at 0.03 s take about 0.9 s after the initial one-second wait.
        for (int i = 0; i < boss_exp_count; i++)
        {
            Vector3 random_point = CombatFomulas.Get_random_circle_point_position(UnityEngine.Random.Range(7, 12), transform.position);
            var drop_currency = Infinity_mode_game_manager.instance.Drop_randomPos_exp(transform.position, random_point);
            drop_currencies.Add(drop_currency);
            yield return boss_exp_wfs;
        }

        for (int y = 0; y < drop_currencies.Count; y++)
        {
            // All dropped colliders are enabled together after the last drop spawns, then the list
            // is emptied for the next pick.
            drop_currencies[y].enabled = true;
        }

        drop_currencies.Clear();

    }

}
