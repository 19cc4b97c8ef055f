/*
 * Test harness for Easy Save. Start builds a fixed level-to-DPS dictionary and a two-boss list.
 * SaveCombatData stores a new CombatData with random times under "newData_" plus the counter num,
 * then increments num. LoadCombatData reads keys 0 to num-1 back and logs each battleTime.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class EaseSaveLoadTestScript : MonoBehaviour
{
    public TextMeshProUGUI dataLog;
    public TextMeshProUGUI dicLog;

    Dictionary<int, int> newDic;
    List<string> bosses;

    List<string> combatDatasKeys = new List<string>();
    public int num;

    void Start()
    {        
        newDic = new Dictionary<int, int>();
        newDic.Add(0, 50);
        newDic.Add(1, 100);
        newDic.Add(2, 200);
        newDic.Add(3, 300);

        bosses = new List<string>();
        bosses.Add("rabbit");
        bosses.Add("dragon");

        for (int i = 0; i < 100; i++)
        {
            combatDatasKeys.Add("CobatData_" + i);
        }


    }    

    public void SaveCombatData()
    {
        CombatData newData = new CombatData();
        newData.battleTime = UnityEngine.Random.Range(0,100);
        newData.challengeTime = UnityEngine.Random.Range(0, 100);
        newData.dpsByLevelDic = newDic;
        newData.killedBosses = bosses;

        // Every record refers to the same newDic and bosses instances, so all saves share those
        // collections in memory.
        ES3.Save("newData_" + num, newData);

        num++;
    }

    public void LoadCombatData()
    {
        for (int i = 0; i < num; i++)
        {
            CombatData newData = new CombatData();
            Debug.Log(ES3.Load<CombatData>("newData_" + i).battleTime);
        }

        
    }
}
