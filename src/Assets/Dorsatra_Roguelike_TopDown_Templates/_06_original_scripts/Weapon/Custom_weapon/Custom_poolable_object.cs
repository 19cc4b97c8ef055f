/*
 * Pooled projectile body that rescales its lifetime and early-bomb delay by the character's
 * duration bonus on every enable, then spawns follow-up effects from Destroy according to its
 * flags. Awake captures the unscaled values once, and OnEnable multiplies from those copies, so
 * reuse from the pool never compounds the bonus. OnEnable also finds the die-object pooler by name
 * and, for early bombs, starts a coroutine that kills the object through its Health after the
 * scaled delay. Destroy checks the bee, mushroom, time-bomb and die-object branches in order,
 * using this object's position and health, and calls the base Destroy last.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Tools;

using MoreMountains.TopDownEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using DG.Tweening;

public class Custom_poolable_object : MMPoolableObject
{
    /// <summary>
    /// Used by Destroy to spawn the bee, mushroom and time-bomb projectiles; filled from this
    /// object in Awake when left unassigned.
    /// </summary>
    public Custom_weapon custom_model_weapon;
    public Health health;
    public bool is_mushroom;
    public bool is_avatar_bee_mushroom;

    public bool is_timeBomb;
    public int timeBombDamage;
    public MMFeedbacks ExplosionFeedback;

    public MMFeedbacks dieFeedback;
    private float initial_life_time;

    public bool is_DieObjectSpawn;
    public MMSimpleObjectPooler dieObjectPooler;

    /// <summary>
    /// Name of a child under the Global_pools object, looked up in OnEnable only while
    /// dieObjectPooler is unassigned; once found, the pooler stays cached for later reuses.
    /// </summary>
    public string die_object_pool_name;
    public Mushroom_model_script mushroom;
    

    public bool is_early_bomb;
    public float early_bomb_time;
    /// <summary>
    /// Unscaled early_bomb_time captured in Awake; OnEnable always scales from this copy, not from
    /// the last scaled value.
    /// </summary>
    public float initial_early_bomb_time;

    protected override void OnEnable()
    {
        base.OnEnable();

        // With no player character the method returns before scaling, so LifeTime and
        // early_bomb_time keep their values from the previous enable, and neither the pooler
        // lookup nor the early bomb runs.
        if (TopDown_custom_myCharacter.instance == null)
        {
            return;
        }

        if (TopDown_custom_myCharacter.character_status_base == null)
        {
            TopDown_custom_myCharacter.instance.Set_character();
        }

        // Example: an inspector lifetime of 4 with a duration bonus of 1.5 gives 6 on every
        // enable, never 9 on the second.
        LifeTime = origin_lifetime * TopDown_custom_myCharacter.character_status_base.duration_bonus.Value;

        early_bomb_time = initial_early_bomb_time * TopDown_custom_myCharacter.character_status_base.duration_bonus.Value;

        if (dieObjectPooler == null && die_object_pool_name != null)
        {
            Transform pool_folder = GameObject.Find("Global_pools").transform.Find(die_object_pool_name);

            if (pool_folder != null)
            {
                dieObjectPooler = pool_folder.GetComponent<MMSimpleObjectPooler>();
            }
        }

        // The early bomb starts only when a die-object pooler was resolved, even though Destroy
        // skips the die object for early bombs.
        if (is_early_bomb && dieObjectPooler != null)
        {
            StartCoroutine(Spawn_early_bomb());
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
    }

    private void Awake()
    {
        if (health == null)
        {
            health = GetComponent<Health>();
        }

        mushroom = GetComponent<Mushroom_model_script>();

        if (custom_model_weapon == null)
        {
            custom_model_weapon = GetComponent<Custom_weapon>();
        }

        // Awake runs before the first OnEnable, so these copies hold the inspector values before
        // any scaling.
        origin_lifetime = LifeTime;

        initial_early_bomb_time = early_bomb_time;
    }

    
    public override void Destroy()
    {
        // The bee explosion spawns only while health is above zero, so a bee mushroom whose health
        // has already reached zero skips it.
        if (is_avatar_bee_mushroom && health.CurrentHealth > 0)
        {
            custom_model_weapon.Spawn_bee_explosion_Projectile(Avatar_ability_manager.instance.bee_mushroom_explosion_damage,
                transform.position, 1, 1, true);
        }

        if (is_mushroom)
        {
            custom_model_weapon.Spawn_mushroom_explosion_Projectile(Addon_manager.instance.addon_Poison_Core_2_Mushroom.calculate_damage,
              transform.position, 1, 1, true);

            // The poison floor needs the legend addon and uses the support floor damage, unless
            // the virus-floor soul code replaces it.
            if (Addon_manager.instance.addon_Poison_Core_2_Legend)
            {
                int floor_damage = Addon_manager.instance.addon_Poison_Core_2_Support_Poison_Floor.floor_damage;
                if(SoulCodeManager.Instance.is_sas_virusFloor_on){
                    floor_damage = SoulCodeManager.Instance.scVirusFloorDamage;
                }

                GameObject poison_floor = null;

                // Spore mushrooms take a small floor from the soul-code pooler at a fifth of the
                // damage, for example 12 becoming 2 after rounding 2.4; other mushrooms spawn a
                // floor through the poison floor weapon.
                if (mushroom.is_sporeMushroom)
                {
                    poison_floor = SoulCodeManager.Instance.small_floor_pooler.GetPooledGameObject();
                    floor_damage = Mathf.RoundToInt(floor_damage * 0.2f);
                }
                else{
                    poison_floor = Addon_manager.instance.poison_floor_weapon.SpawnProjectile(floor_damage,
                    transform.position, 1, 1, true);
                }


                Damage_on_cooltime poison_floor_damage_script = poison_floor.GetComponent<Damage_on_cooltime>();

                poison_floor_damage_script.custom_zone_damage_pooler = Addon_manager.instance.addon_Poison_Core_2_Support_Poison_Floor.poison_floor_damage_zone_pooler;

                poison_floor_damage_script.custom_zone_damage = floor_damage;

                if (Addon_manager.instance.addon_Poison_Core_2_Support_Poison_Floor.is_level_3 && poison_floor_damage_script != null)
                {
                    poison_floor_damage_script.is_slowZone = true;
                }

                // Spore mushrooms never get the electric thunder setup, so only a mushroom with
                // the flag false configures the floor's random circle weapon.
                if (Addon_manager.instance.Addon_Duo_Call_BzzzBubbleBubble && mushroom.is_sporeMushroom == false){
                    RandomCircleCustomWeapon random_circle_script = poison_floor.GetComponent<RandomCircleCustomWeapon>();
                    random_circle_script.Custom_weapon_ObjectPooler = Addon_manager.instance.electricPoisonFloorPooler;
                    random_circle_script.projectileAmounts = Addon_manager.instance.Addon_Duo_Call_BzzzBubbleBubble.elecPosionThunderAmounts;
                    random_circle_script.RandomCircleWeaponDamage = Addon_manager.instance.Addon_Duo_Call_BzzzBubbleBubble.electricPoisonThunderFloorDamage;
                }


                poison_floor.transform.position = transform.position;
                poison_floor.SetActive(true);
            }

            // Each spore jumps from here to a random point within virusMushroomRange, and the
            // mushroom it lands as is flagged as a spore. That flag makes this branch and the
            // thunder branch skip when that mushroom is destroyed, so spores do not chain.
            if(SoulCodeManager.Instance.is_sas_virusMushroom_on && health.CurrentHealth > 0 && mushroom.is_sporeMushroom == false){
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("APO_mushroomExplosion");
                for (int i = 0; i < SoulCodeManager.Instance.sporeNum; i++){
                    Vector3 jumpPos = CombatFomulas.Get_random_circle_point_position(SoulCodeManager.Instance.virusMushroomRange, transform.position);

                    GameObject spore = SoulCodeManager.Instance.sporePooler.GetPooledGameObject();

                    spore.transform.position = transform.position;
                    spore.gameObject.SetActive(true);

                    // The arc is 0.7 high, one jump, 2.5 seconds, with OutQuart easing. spore is
                    // declared inside the loop body, so each callback acts on its own spore.
                    spore.transform.DOJump(jumpPos, 0.7f, 1, 2.5f, false).SetEase(Ease.OutQuart)
                    .OnComplete(() => {
                        GameObject mushroom = Addon_manager.instance.mushroom_weapon.SpawnProjectile(0, spore.transform.position, 0, 1, true);
                        mushroom.transform.position = spore.transform.position;
                        mushroom.GetComponent<Mushroom_model_script>().is_sporeMushroom = true;
                        spore.gameObject.SetActive(false);
                    });
                }
            }
        }

        // A time bomb fires its own weapon projectile only when that weapon has a pooler, and
        // plays the explosion feedback afterwards.
        if (is_timeBomb && custom_model_weapon.Custom_weapon_ObjectPooler)
        {
            custom_model_weapon.SpawnProjectile(timeBombDamage,
            transform.position, 1, 1, true);

            ExplosionFeedback?.PlayFeedbacks();

        }

        // Early bombs are excluded here even if is_DieObjectSpawn is set.
        if (!is_early_bomb && is_DieObjectSpawn && dieObjectPooler)
        {
            dieFeedback?.PlayFeedbacks();
            GameObject diePrefab = dieObjectPooler.GetPooledGameObject();
            diePrefab.SetActive(true);
            diePrefab.transform.position = transform.position;
        }

        // Called last so every spawn above reads this object's position and health first.
        base.Destroy();
    }

    /// <summary>
    /// Checks health before and after the wait, so an object that died during the delay is not
    /// killed again.
    /// </summary>
    IEnumerator Spawn_early_bomb()
    {
        if (health.CurrentHealth <= 0)
        {
            yield break;
        }

        float early_bomb_timer = 0;

        // Counts frame time until the timer passes early_bomb_time; because the test is <=, even a
        // zero delay waits at least one frame.
        while (early_bomb_timer <= early_bomb_time)
        {
            early_bomb_timer += Time.deltaTime;

            yield return null;
        }

        if (health.CurrentHealth <= 0)
        {
            yield break;
        }

        health.Kill();
    }
}
