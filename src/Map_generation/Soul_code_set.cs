/*
 * Serializable record holding a named list of soulcode strings plus two flags.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Soulcode_set
{
    public string set_name;
    public List<string> soulcodes = new List<string>();
    public bool is_set_full_opened;
    public bool is_effect_on;
}
