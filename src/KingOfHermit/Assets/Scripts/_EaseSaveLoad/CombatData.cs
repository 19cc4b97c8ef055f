/*
 * Plain data record for one combat result, saved and loaded through Easy Save; its collections
 * start empty rather than null.
 */
using System.Collections.Generic;
using UnityEngine;

public class CombatData 
{
    public Dictionary<int, int> dpsByLevelDic = new Dictionary<int, int>();
    public int challengeTime;
    public Dictionary<int, string> upgradeNodeByLevelDic = new Dictionary<int, string>();
    public List<string> killedBosses = new List<string>();
    public bool isClear;
    public string mapName;
    public float battleTime;
}
