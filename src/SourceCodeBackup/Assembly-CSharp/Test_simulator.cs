/*
 * Runs a wave test by pooling and reusing monsters and rewards. At start it instantiates one copy
 * of every monster prefab for levels 1 to 10 and of every reward prefab, keeping the copies
 * inactive in lists. Starting a level works only when TEST is set: it hides the monsters listed as
 * dead, activates the current level's copies at random spawn points and shows the level label. The
 * coroutine then waits while level_start stays true and shows the start button again afterwards.
 * Rewards are placed at the player's position and removed from their list, so each copy drops at
 * most once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Test_simulator : MonoBehaviour
{
    /// <summary>
    /// Spawn_monsters picks from these positions for every level that TEST_Simulator starts.
    /// </summary>
    public List<Transform> random_spawn_poses = new List<Transform>();
    public bool TEST = false;

    /// <summary>
    /// Set in Awake, so the component that woke last is the one exposed if several exist.
    /// </summary>
    public static Test_simulator instance;
    public Test_Level_status level_status;
    public Random_or_progress_reward reward_type;

    public TextMeshProUGUI level_checker;

    public GameObject level_start_button;
    public bool Test_start;
    /// <summary>
    /// Selects which pooled list TEST_Simulator activates. Values outside 1 to 10 spawn nothing but
    /// still start the wait.
    /// </summary>
    public int level;

    /// <summary>
    /// Prefabs for this level. Initialization puts one inactive copy of each into the matching
    /// current_spawned list, and only those copies are ever activated.
    /// </summary>
    public List<GameObject> level_1_monsters = new List<GameObject>();
    public List<GameObject> current_spawned_level_1_monsters = new List<GameObject>();
    public List<Transform> level_1_spawn_points = new List<Transform>();

    public List<GameObject> level_2_monsters = new List<GameObject>();
    public List<GameObject> current_spawned_level_2_monsters = new List<GameObject>();
    public List<Transform> level_2_spawn_points = new List<Transform>();

    public List<GameObject> level_3_monsters = new List<GameObject>();
    public List<GameObject> current_spawned_level_3_monsters = new List<GameObject>();
    public List<Transform> level_3_spawn_points = new List<Transform>();

    public List<GameObject> level_4_monsters = new List<GameObject>();
    public List<GameObject> current_spawned_level_4_monsters = new List<GameObject>();
    public List<Transform> level_4_spawn_points = new List<Transform>();

    public List<GameObject> level_5_monsters = new List<GameObject>();
    public List<GameObject> current_spawned_level_5_monsters = new List<GameObject>();
    public List<Transform> level_5_spawn_points = new List<Transform>();

    public List<GameObject> level_6_monsters = new List<GameObject>();
    public List<GameObject> current_spawned_level_6_monsters = new List<GameObject>();
    public List<Transform> level_6_spawn_points = new List<Transform>();

    public List<GameObject> level_7_monsters = new List<GameObject>();
    public List<GameObject> current_spawned_level_7_monsters = new List<GameObject>();
    public List<Transform> level_7_spawn_points = new List<Transform>();

    public List<GameObject> level_8_monsters = new List<GameObject>();
    public List<GameObject> current_spawned_level_8_monsters = new List<GameObject>();
    public List<Transform> level_8_spawn_points = new List<Transform>();

    public List<GameObject> level_9_monsters = new List<GameObject>();
    public List<GameObject> current_spawned_level_9_monsters = new List<GameObject>();
    public List<Transform> level_9_spawn_points = new List<Transform>();

    public List<GameObject> level_10_monsters = new List<GameObject>();
    public List<GameObject> current_spawned_level_10_monsters = new List<GameObject>();
    public List<Transform> level_10_spawn_points = new List<Transform>();

    [Header("Random Reward")]
    public List<GameObject> random_reward_list_group = new List<GameObject>();
    /// <summary>
    /// Copies made from the prefabs above. A dropped copy is removed from its list, so this pool
    /// only shrinks.
    /// </summary>
    public List<GameObject> current_created_random_reward_list = new List<GameObject>();

    [Header("Critical Reward")]
    public List<GameObject> progress_critical_reward_list_group = new List<GameObject>();
    public List<GameObject> current_created_progress_critical_reward_list = new List<GameObject>();

    [Header("Bolt Reward")]
    public List<GameObject> progress_bolt_reward_list_group = new List<GameObject>();
    public List<GameObject> current_created_progress_bolt_reward_list = new List<GameObject>();

    /// <summary>
    /// Spawn_monsters appends every monster it activates, and this class never removes entries, so
    /// starting the same level twice adds the same objects again.
    /// </summary>
    public List<GameObject> alive_monsters = new List<GameObject>();
    /// <summary>
    /// This class only empties the list: Level_start_button deactivates each entry and clears it
    /// before a new level.
    /// </summary>
    public List<GameObject> dead_monsters =new List<GameObject>();

    /// <summary>
    /// Optional, because the drop methods play it through a null-conditional call.
    /// </summary>
    public MMFeedback spawn_reward_feedback;

    public GameObject addon_bolt_reward;
    public GameObject addon_critical_reward;
    public GameObject weapon_upgrade_reward;

    private void Awake()
    {
        // Awake runs before any Start, so the reference is set before Initialization builds the
        // pools.
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Builds every pool first, then sets level to 1, so the first start uses the level 1
        // copies unless level is changed in between.
        Initialization();
        level = 1;
    }

    public void Level_start_button()
    {
        // Without TEST the call does nothing.
        if (TEST)
        {
            // Monsters in dead_monsters are hidden and then dropped from the list before new ones
            // appear.
            foreach (var m in dead_monsters)
            {
                m.gameObject.SetActive(false);
            }

            dead_monsters.Clear();

            // StartCoroutine runs the coroutine up to its first yield at once, so the monsters are
            // already active before the label is updated.
            StartCoroutine(TEST_Simulator());
            level_checker.gameObject.SetActive(true);

            // Any value other than 10 shows "Level :" plus the number, for example "Level :3";
            // level 10 shows BOSS in bold italic.
            if (level != 10)
            {
                level_checker.text = "Level :" + level.ToString();
            }
            else
            {
                level_checker.text = "BOSS";
                level_checker.fontStyle = FontStyles.Bold | FontStyles.Italic;
            }

            Debug.Log("TEST Level :" + level.ToString() + "Start");
            // The button stays hidden until TEST_Simulator sees level_start become false.
            level_start_button.SetActive(false);
        }
    }

    public IEnumerator TEST_Simulator()
    {
        // Chooses the pooled list by level, and all levels share random_spawn_poses.
        if (level == 1)
        {
            Spawn_monsters(current_spawned_level_1_monsters, random_spawn_poses);
        }
        else if (level == 2)
        {
            Spawn_monsters(current_spawned_level_2_monsters, random_spawn_poses);
        }else if (level == 3)
        {
            Spawn_monsters(current_spawned_level_3_monsters, random_spawn_poses);
        }else if (level == 4)
        {
            Spawn_monsters(current_spawned_level_4_monsters, random_spawn_poses);
        }else if (level == 5)
        {
            Spawn_monsters(current_spawned_level_5_monsters, random_spawn_poses);
        }else if (level == 6)
        {
            Spawn_monsters(current_spawned_level_6_monsters, random_spawn_poses);
        }else if (level == 7)
        {
            Spawn_monsters(current_spawned_level_7_monsters, random_spawn_poses);
        }else if (level == 8)
        {
            Spawn_monsters(current_spawned_level_8_monsters, random_spawn_poses);
        }else if (level == 9)
        {
            Spawn_monsters(current_spawned_level_9_monsters, random_spawn_poses);
        }else if (level == 10)
        {
            Spawn_monsters(current_spawned_level_10_monsters, random_spawn_poses);
        }
        // Set only after spawning. The loop polls once per frame until level_start is false, and
        // this class never sets it false itself.
        level_start = true;

        while (level_start)
        {
            yield return null;
        }
        
        level_start_button.SetActive(true);
    }

    public bool level_start;

    /// <summary>
    /// Each prefab is instantiated and deactivated at once, so it stays hidden until spawned.
    /// Calling this again adds a second set of copies to every list.
    /// </summary>
    public void Initialization()
    {
        //레벨1
        for (int i = 0; i < level_1_monsters.Count; i++)
        {
            GameObject gameObject = Instantiate(level_1_monsters[i]);
            gameObject.gameObject.SetActive(false);
            current_spawned_level_1_monsters.Add(gameObject);
        }

        //레벨2
        for (int i = 0; i < level_2_monsters.Count; i++)
        {
            GameObject gameObject = Instantiate(level_2_monsters[i]);
            gameObject.gameObject.SetActive(false);
            current_spawned_level_2_monsters.Add(gameObject);
        }

        //레벨3
        for (int i = 0; i < level_3_monsters.Count; i++)
        {
            GameObject gameObject = Instantiate(level_3_monsters[i]);
            gameObject.gameObject.SetActive(false);
            current_spawned_level_3_monsters.Add(gameObject);
        }
        //레벨4
        for (int i = 0; i < level_4_monsters.Count; i++)
        {
            GameObject gameObject = Instantiate(level_4_monsters[i]);
            gameObject.gameObject.SetActive(false);
            current_spawned_level_4_monsters.Add(gameObject);
        }
        //레벨5
        for (int i = 0; i < level_5_monsters.Count; i++)
        {
            GameObject gameObject = Instantiate(level_5_monsters[i]);
            gameObject.gameObject.SetActive(false);
            current_spawned_level_5_monsters.Add(gameObject);
        }
        //레벨6
        for (int i = 0; i < level_6_monsters.Count; i++)
        {
            GameObject gameObject = Instantiate(level_6_monsters[i]);
            gameObject.gameObject.SetActive(false);
            current_spawned_level_6_monsters.Add(gameObject);
        }
        //레벨7
        for (int i = 0; i < level_7_monsters.Count; i++)
        {
            GameObject gameObject = Instantiate(level_7_monsters[i]);
            gameObject.gameObject.SetActive(false);
            current_spawned_level_7_monsters.Add(gameObject);
        }
        //레벨8
        for (int i = 0; i < level_8_monsters.Count; i++)
        {
            GameObject gameObject = Instantiate(level_8_monsters[i]);
            gameObject.gameObject.SetActive(false);
            current_spawned_level_8_monsters.Add(gameObject);
        }
        //레벨9
        for (int i = 0; i < level_9_monsters.Count; i++)
        {
            GameObject gameObject = Instantiate(level_9_monsters[i]);
            gameObject.gameObject.SetActive(false);
            current_spawned_level_9_monsters.Add(gameObject);
        }
        //레벨10
        for (int i = 0; i < level_10_monsters.Count; i++)
        {
            GameObject gameObject = Instantiate(level_10_monsters[i]);
            gameObject.gameObject.SetActive(false);
            current_spawned_level_10_monsters.Add(gameObject);
        }
        
        //일반 보상 리스트
        for (int i = 0; i < random_reward_list_group.Count; i++)
        {
            // Copies keep the prefab list order, which matters to Drop_progress_reward because it
            // always takes index 0.
            GameObject reward = Instantiate(random_reward_list_group[i]);
            reward.SetActive(false);
            current_created_random_reward_list.Add(reward);
        }
        
        //크리티컬 보상 리스트
        for (int i = 0; i < progress_critical_reward_list_group.Count; i++)
        {
            GameObject reward = Instantiate(progress_critical_reward_list_group[i]);
            reward.SetActive(false);
            current_created_progress_critical_reward_list.Add(reward);
        }
        
        //볼트 보상 리스트
        for (int i = 0; i < progress_bolt_reward_list_group.Count; i++)
        {
            GameObject reward = Instantiate(progress_bolt_reward_list_group[i]);
            reward.SetActive(false);
            current_created_progress_bolt_reward_list.Add(reward);
        }
    }

    //몬스터를 생성하고 혼합하는 과정
    public void Spawn_monsters(List<GameObject> monsters_list, List<Transform> spawn_poses_list)
    {
        // Each monster is activated, recorded as alive and moved to a point picked independently,
        // so two monsters can share a point.
        for (int i = 0; i < monsters_list.Count; i++)
        {
            monsters_list[i].SetActive(true);
            alive_monsters.Add(monsters_list[i]);
            // The int overload of Random.Range excludes the upper bound, so with 4 points the
            // index is 0 to 3. An empty spawn list gives index 0, and the lookup throws.
            monsters_list[i].transform.position = spawn_poses_list[Random.Range(0,spawn_poses_list.Count)].transform.position;
        }
    }

    /// <summary>
    /// Drops rewards in list order. The first entry is activated at the player's position, the
    /// feedback plays there, and the entry is removed so the next call gets the following one. An
    /// empty list throws on index 0.
    /// </summary>
    public void Drop_progress_reward(List<GameObject> rewards_list)
    {
        Debug.Log("Drop Reward");
        rewards_list[0].SetActive(true);
        // Requires the player singleton; if it is null this line throws.
        rewards_list[0].transform.position = TopDown_custom_myCharacter.instance.transform.position;
        spawn_reward_feedback?.Play(rewards_list[0].transform.position);
        rewards_list.Remove(rewards_list[0]);
    }

    /// <summary>
    /// Picks one entry uniformly; for example, 3 entries give indices 0, 1 or 2, each with a
    /// one-in-three chance. The entry is then activated, placed and removed like in
    /// Drop_progress_reward. An empty list gives index 0 and throws.
    /// </summary>
    public void Drop_random_reward(List<GameObject> rewards_list)
    {
        GameObject reward = rewards_list[Random.Range(0, rewards_list.Count)];
        reward.SetActive(true);
        reward.transform.position = TopDown_custom_myCharacter.instance.transform.position;
        spawn_reward_feedback?.Play(reward.transform.position);
        // Removing the entry keeps the same reward from being dropped twice.
        rewards_list.Remove(reward);
    }
}
