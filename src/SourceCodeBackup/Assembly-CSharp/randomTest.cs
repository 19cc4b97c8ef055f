/*
 * Fills a weighted picker with three strings and lets the mouse buttons exercise it. A left click
 * logs a random pick, and a right click prints each normalized weight. A middle click raises the
 * weights of "1" and "3" by a percentage that grows with each such click.
 */
using System.Collections.Generic;
using Dorsatra.Util;
using UnityEngine;

public class randomPicker_test : MonoBehaviour
{
    private WeightedRandomPicker<string> testRandomPicker = new WeightedRandomPicker<string>();
    float multiple;

    void Start()
    {
        string[] names = new string[testRandomPicker.GetNormalizedItemDictReadonly().Keys.Count];

        // Raw weights are 0.1, 0.7 and 0.2, so "2" carries most of the total.
        testRandomPicker.Add("1", 0.1f);
        testRandomPicker.Add("2", 0.7f);
        testRandomPicker.Add("3", 0.2f);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Debug.Log(testRandomPicker.GetRandomPick());
        }else if (Input.GetMouseButtonDown(1))
        {
            print(testRandomPicker.GetNormalizedWeight("1"));
            print(testRandomPicker.GetNormalizedWeight("2"));
            print(testRandomPicker.GetNormalizedWeight("3"));
            foreach (KeyValuePair<string, double> item in testRandomPicker.GetNormalizedItemDictReadonly())
            {
                print(item.Key + ":" + item.Value.ToString());
            }
        }else if (Input.GetMouseButtonDown(2))
        {
            double normalized_one = testRandomPicker.GetNormalizedWeight("1");
            double normalized_three = testRandomPicker.GetNormalizedWeight("3");
            // multiple is a float, so multiple/100 keeps the fraction. At multiple 30, a
            // normalized 0.1 becomes 0.1 + 0.1 * 0.3 = 0.13, and both new values are written back
            // as weights.
            normalized_one = normalized_one + ((normalized_one * (multiple/100)));
            normalized_three = normalized_three + ((normalized_three * (multiple/100)));
            print(System.Convert.ToString("1 스폰 확률 " + multiple + " %: 증가"));
            print(System.Convert.ToString("1 스폰 확률 :" + (normalized_one * 100).ToString()));
            print(System.Convert.ToString("3 스폰 확률 " + multiple + " %: 증가"));
            print(System.Convert.ToString("3 스폰 확률 :" + (normalized_three * 100).ToString()));
            testRandomPicker.ModifyWeight("1", normalized_one);
            testRandomPicker.ModifyWeight("3", normalized_three);
            print(testRandomPicker.GetNormalizedWeight("1"));
            print(testRandomPicker.GetNormalizedWeight("2"));
            print(testRandomPicker.GetNormalizedWeight("3"));
            // multiple starts at 0, so the first middle click writes the weights back unchanged,
            // and each later click adds 30 more percent.
            multiple = multiple + 30;
        }
        

    }
}
