/*
 * Holds static caches shared across the program: enemy info by key, poolers still waiting to fill,
 * and three boss names for each of the Parasol, Spark and Lormevan keys. SlowFillCoroutine fills
 * the queued poolers one at a time.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;
using UnityEngine;


public class EnemyCachingManager
{
    // 프리팹을 저장할 Dictionary
    public static Dictionary<string, Dorsatra.Roguelike.Enemy_info> enemyInfos = new Dictionary<string, Dorsatra.Roguelike.Enemy_info>();

    // 생성된 Object Pooler들을 저장
    public static List<EnemySimpleObjectPooler> enemyPoolers = new List<EnemySimpleObjectPooler>();

   
    // 보스 이름 목록
    public static Dictionary<string, List<string>> bossNameLists = new Dictionary<string, List<string>>
    {
        {
            "Parasol",
            new List<string>
            {
                "Bunny_canon",
                "Sword_queen",
                "Parasolime"
            }
        },
        {
            "Spark",
            new List<string>
            {
                "Bomb_lover",
                "Ranger",
                "BF_arm"
            }
        },
        {
            "Lormevan",
            new List<string>
            {
                "Dark_Wizard",
                "TweenBoss",
                "Hild"
            }
        }
    };

    /// <summary>
    /// Runs each fill as a nested coroutine on its own pooler, so a MonoBehaviour must start this
    /// one. The front pooler is removed only after its fill finishes, and an empty list ends the
    /// coroutine at once.
    /// </summary>
    public static IEnumerator SlowFillCoroutine()
    {
        
        while (enemyPoolers.Count > 0)
        {
            yield return enemyPoolers[0].StartCoroutine(enemyPoolers[0].SlowlyFillPoolCo());
            // 모두 채워진 pooler 제거 
            enemyPoolers.RemoveAt(0);

        }
    }
}
